/*
 * Declares an empty MonoBehaviour and an empty data class, neither with members.
 */
using UnityEngine;

public class GameObj : MonoBehaviour { }

public class StageData { }

/*
 * Static helpers that play a loaded clip at the world origin and destroy every child of a
 * transform.
 */
using UnityEngine;

public static class Common
{
    public static void PlayForcedSound(string name)
    {
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>(name), Vector3.zero);
    }

    public static void DeleteAllChild(this Transform transform)
    {
        // The loop walks from the last index down, so indices stay valid when Destroy removes the
        // child from the list right away, as the stub's does.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(transform.GetChild(i).gameObject);
        }
    }
}

/*
 * Keeps a registry of named multicast events. Register and Unregister combine a handler into, or
 * remove it from, the delegate stored under a name, and Evt.Dispatch invokes that delegate. The
 * static dictionary belongs to each closed generic type, so Evt uses the one of
 * EvtBase<EvtDelegate>.
 */
using System;
using System.Collections.Generic;

public delegate void EvtDelegate();

public delegate void callFun();

public class EvtBase<T> where T : Delegate
{
    protected static Dictionary<string, T> handlers = new();

    public static void Register(string name, T handler)
    {
        // Combine with a null entry returns the handler alone, and registering the same handler
        // twice makes it run twice.
        handlers[name] = (T)Delegate.Combine(handlers.GetValueOrDefault(name), handler);
    }

    public static void Unregister(string name, T handler)
    {
        // Remove drops the last matching occurrence and can leave a null entry, which Dispatch
        // then skips.
        handlers[name] = (T)Delegate.Remove(handlers.GetValueOrDefault(name), handler);
    }
}

public class Evt : EvtBase<EvtDelegate>
{
    public static void Dispatch(string name)
    {
        // A name with no handlers, or a null entry, does nothing.
        handlers.GetValueOrDefault(name)?.Invoke();
    }
}

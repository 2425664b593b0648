using System;
using System.Collections.Generic;

public delegate void EvtDelegate();

public delegate void callFun();

public class EvtBase<T> where T : Delegate
{
    protected static Dictionary<string, T> handlers = new Dictionary<string, T>();

    public static void Register(string name, T handler)
    {
        handlers.TryGetValue(name, out T registered);
        handlers[name] = (T)Delegate.Combine(registered, handler);
    }

    public static void Unregister(string name, T handler)
    {
        handlers.TryGetValue(name, out T registered);
        handlers[name] = (T)Delegate.Remove(registered, handler);
    }
}

public class Evt : EvtBase<EvtDelegate>
{
    public static void Dispatch(string name)
    {
        handlers.TryGetValue(name, out EvtDelegate registered);
        registered?.Invoke();
    }
}

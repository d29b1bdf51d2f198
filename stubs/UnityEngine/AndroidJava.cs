// Stand-in for Unity's bridge to Java (AndroidJavaObject, AndroidJavaClass). There is no Java here, and the ad SDK and
// Flurry are not rebuilt: each call is printed on one line, and an object is handed back where one is asked for.
using System;

namespace UnityEngine;

public class AndroidJavaObject
{
    protected string name;

    protected AndroidJavaObject()
    {
    }

    public AndroidJavaObject(string className, params object[] args)
    {
        name = className;
        Print("new " + className, args);
    }

    public void Call(string methodName, params object[] args)
    {
        Print(name + "." + methodName, args);
    }

    /// <summary>
    /// Gives an object named for the call, not Unity's Java result.
    /// </summary>
    public T Call<T>(string methodName, params object[] args)
    {
        Call(methodName, args);
        return GetStatic<T>(methodName);
    }

    public void CallStatic(string methodName, params object[] args)
    {
        Call(methodName, args);
    }

    public T GetStatic<T>(string fieldName)
    {
        return (T)(object)new AndroidJavaObject { name = name + "." + fieldName };
    }

    public override string ToString()
    {
        return name;
    }

    static void Print(string call, object[] args)
    {
        Console.WriteLine("Java: " + call + "(" + string.Join(", ", args) + ")");
    }
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className)
    {
        name = className;
    }
}

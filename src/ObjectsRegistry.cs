/*
 * Static lookup holding one object per exact runtime type: registering another of that type
 * replaces the first, and a base type finds nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ObjectsRegistry
{
    private static readonly Dictionary<Type, MonoBehaviour> _objects = new();

    public static void Register(MonoBehaviour obj)
    {
        _objects[obj.GetType()] = obj;
    }

    public static bool TryGetObjectOfType(Type type, out MonoBehaviour obj)
    {
        return _objects.TryGetValue(type, out obj);
    }
}

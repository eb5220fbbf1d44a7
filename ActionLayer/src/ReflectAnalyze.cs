/*
 * On Start, gathers the types of all assemblies loaded in the current AppDomain and writes their
 * names to ReflectedTypes.txt under Application.persistentDataPath. It then writes one line per
 * public member of each type to ReflectedMembers.txt in the same folder. One StringBuilder serves
 * both passes and is emptied after each file is written.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.IO;

public class ReflectAnalyze : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StringBuilder stringBuilder = new StringBuilder();
        Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
        // A HashSet keeps each Type once; GetTypes already lists nested types, so the public
        // nested types added below are mostly repeats that the set drops.
        HashSet<Type> allTypes = new HashSet<Type>();
        foreach (Assembly assembly in assemblies)
        {
            // GetTypes throws ReflectionTypeLoadException if any type in the assembly fails to
            // load; the types that did load are dumped.
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
            allTypes.UnionWith(types);
            foreach (Type type in types)
            {
                Type[] nestedTypes = type.GetNestedTypes();
                allTypes.UnionWith(nestedTypes);
            }
        }
        // Creates the output folder if it is missing and does nothing when it exists.
        Directory.CreateDirectory(Application.persistentDataPath);
        foreach (Type type in allTypes)
        {
            stringBuilder.AppendLine(type.ToString());
        }
        // One Type.ToString line per type, in HashSet order, which is not sorted.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "ReflectedTypes.txt"), stringBuilder.ToString());
        stringBuilder.Remove(0, stringBuilder.Length);

        foreach (Type type in allTypes)
        {
            // GetMembers with no flags lists only public members, both static and instance,
            // including inherited ones.
            MemberInfo[] members = type.GetMembers();
            foreach (MemberInfo member in members)
            {
                bool isStatic = false;
                // A property counts as static when its public getter is static, or its public
                // setter when there is no public getter; with neither it stays instance.
                if (member is PropertyInfo)
                {
                    stringBuilder.Append("prop ");
                    PropertyInfo prop = member as PropertyInfo;
                    MethodInfo method = prop.GetGetMethod();
                    if (method != null) isStatic = method.IsStatic;
                    else
                    {
                        method = prop.GetSetMethod();
                        if (method != null) isStatic = method.IsStatic;
                    }
                }
                else if (member is FieldInfo)
                {
                    stringBuilder.Append("field ");
                    isStatic = ((FieldInfo)member).IsStatic;
                }
                else if (member is MethodInfo)
                {
                    stringBuilder.Append("func ");
                    isStatic = ((MethodInfo)member).IsStatic;
                }
                else if (member is ConstructorInfo)
                {
                    // Constructors and nested types are always written as static.
                    stringBuilder.Append("ctor ");
                    isStatic = true;
                }
                else if (member is EventInfo)
                {
                    stringBuilder.Append("event ");
                    EventInfo eventInfo = member as EventInfo;
                    MethodInfo method = eventInfo.GetAddMethod();
                    if (method != null) isStatic = method.IsStatic;
                    else
                    {
                        method = eventInfo.GetRemoveMethod();
                        if (method != null) isStatic = method.IsStatic;
                    }
                }
                else if (member is Type)
                {
                    stringBuilder.Append("type ");
                    isStatic = true;
                }
                if (isStatic) stringBuilder.Append("static ");
                else stringBuilder.Append("instance ");
                // The type written is the one being listed, not the declaring type, so an
                // inherited member appears under each type that inherits it; a line reads like
                // prop instance UnityEngine.Transform UnityEngine.Vector3 position.
                stringBuilder.Append(type);
                stringBuilder.Append(" ");
                stringBuilder.AppendLine(member.ToString());
            }
        }
        // WriteAllText replaces any file left by an earlier run.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "ReflectedMembers.txt"), stringBuilder.ToString());
        stringBuilder.Remove(0, stringBuilder.Length);
    }
    // Update is called once per frame
    void Update()
    {

    }
}

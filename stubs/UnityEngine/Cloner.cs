// Stand-in for Unity's Instantiate: deep-copies a hierarchy with its components' serialized field values,
// re-pointing references inside the copy to the copies; the copy's root is named "(Clone)".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null)
            {
                var copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = null;
            Engine.Build(() =>
            {
                root = CopyObject(srcRoot.transform, map);
                Engine.Changed();
                foreach (var pair in map.ToList())
                    if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map, IsStub(c.GetType()));
                root.name = srcRoot.name + "(Clone)";
                if (position.HasValue) root.transform.position = position.Value;
                if (rotation.HasValue) root.transform.rotation = rotation.Value;
            });
            return (Object)map[original];
        }

        static GameObject CopyObject(Transform src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name) { tag = src.gameObject.tag, layer = src.gameObject.layer };
            if (src.GetType() != typeof(Transform)) g.AddComponent(src.GetType());
            g.activeSelfFlag = src.gameObject.activeSelfFlag;
            map[src.gameObject] = g;
            map[src] = g.transform;
            foreach (var c in src.gameObject.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType());
                g.AddClonedComponent(cc);
                if (c is Behaviour b) ((Behaviour)cc).enabledFlag = b.enabledFlag;
                map[c] = cc;
            }
            foreach (var child in src.children)
            {
                var cg = CopyObject(child, map);
                cg.transform.parentT = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static bool IsStub(Type t) => t.Assembly == typeof(Cloner).Assembly;

        // Unity's serialization leaves no serialized string, array, list or serializable class null.
        internal static void Defaults(object o, int depth = 0)
        {
            if (IsStub(o.GetType()) || depth > 7) return;
            foreach (var f in Fields(o.GetType(), false))
            {
                Type t = f.FieldType;
                if (f.GetValue(o) != null || typeof(Object).IsAssignableFrom(t)) continue;
                if (t == typeof(string)) f.SetValue(o, "");
                else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
                else if (t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var v = Activator.CreateInstance(t);
                    f.SetValue(o, v);
                    Defaults(v, depth + 1);
                }
            }
        }

        static IEnumerable<FieldInfo> Fields(Type type, bool all)
        {
            for (Type t = type; t != null && !engineBases.Contains(t) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (all || f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, bool all)
        {
            foreach (var f in Fields(src.GetType(), all))
            {
                object v = f.GetValue(src);
                if (Copy(v, map, all, out object copy)) f.SetValue(dst, copy);
            }
        }

        // Copies one serialized value; returns false for what Unity does not serialize (left at its default).
        static bool Copy(object v, Dictionary<object, object> map, bool all, out object copy)
        {
            copy = v;
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return true;
            if (v is Object o) { copy = map.TryGetValue(o, out var m) ? m : o; return true; }
            // Delegates are copied here, re-bound to the copied target when there is one, while
            // Unity, which does not serialize delegates, leaves such a field as the new object was
            // constructed.
            if (v is Delegate d)
            {
                copy = d.Target != null && map.TryGetValue(d.Target, out var t) ? Delegate.CreateDelegate(d.GetType(), t, d.Method) : d;
                return true;
            }
            // Any struct is copied whole here, while Unity's serializer copies only structs marked
            // Serializable and leaves other struct fields at their default.
            if (v.GetType().IsValueType) return true;
            // A plain object reached twice gets one shared copy here; Unity's serializer, outside
            // SerializeReference, gives each field its own copy.
            if (map.TryGetValue(v, out var seen)) { copy = seen; return true; }
            if (v is Array a)
            {
                var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                map[v] = arr;
                for (int i = 0; i < a.Length; i++) if (Copy(a.GetValue(i), map, all, out var e)) arr.SetValue(e, i);
                copy = arr;
                return true;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(v.GetType());
                map[v] = l;
                foreach (var item in list) { Copy(item, map, all, out var e); l.Add(e); }
                copy = l;
                return true;
            }
            if (v.GetType().IsSerializable || IsStub(v.GetType()))
            {
                var obj = RuntimeHelpers.GetUninitializedObject(v.GetType());
                map[v] = obj;
                CopyFields(v, obj, map, all || IsStub(v.GetType()));
                copy = obj;
                return true;
            }
            return all;
        }
    }
}

// Stand-in for UnityScript.Lang: the builtins (parseInt) and the for-in loop helpers that decompiled
// UnityScript calls.
using System.Collections;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value) => int.Parse(value);
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object collection) =>
            collection is IList list ? new ListEnumerator(list) : ((IEnumerable)collection).GetEnumerator();

        // Writes the loop variable back into the list being walked.
        public static void Update(IEnumerator enumerator, object value)
        {
            if (enumerator is ListEnumerator e) e.list[e.index] = value;
        }

        sealed class ListEnumerator : IEnumerator
        {
            internal readonly IList list;
            internal int index = -1;
            internal ListEnumerator(IList list) { this.list = list; }
            public object Current => list[index];
            public bool MoveNext() => ++index < list.Count;
            public void Reset() => index = -1;
        }
    }
}

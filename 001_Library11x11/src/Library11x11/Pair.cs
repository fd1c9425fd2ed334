using System;

namespace Library11x11
{
    /// <summary>
    /// A mutable pair. It is a class, so every holder of a pair sees a change to it.
    /// </summary>
    [Serializable]
    public class Pair<A, B>
    {
        public Pair(A first, B second)
        {
            First = first;
            Second = second;
        }

        public A First { get; set; }

        public B Second { get; set; }
    }
}

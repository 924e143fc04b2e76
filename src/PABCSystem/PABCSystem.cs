/*
 * Implements Pascal-style sets and ranges on TypedSet, whose ht table stores each element as both
 * key and value. Union and Subtract start from CloneSet of s1, and Intersect starts from an empty
 * set. The comparison functions test subset and superset relations by walking one table and
 * probing the other with Contains. CreateSet fills a new set through IncludeElement. ClipSetFunc
 * instead works on the set it is given.
 */
using System;
using System.Runtime;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace PABCSystem
{
    public partial class PABCSystem
    {
        public static string[] CommandLineArgs;
        public const bool __IS_SYSTEM_MODULE = true;
        public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();

        [DebuggerStepThrough]
        public static Diapason CreateDiapason(int low, int high)
        {
            // InitFields runs before the bounds are written, so the returned range holds low and
            // high exactly as passed.
            var diap = new Diapason();
            diap.InitFields();
            diap.low = low; diap.high = high;
            return diap;
        }

        [DebuggerStepThrough]
        public static Diapason CreateObjDiapason(object low, object high)
        {
            var diap = new Diapason();
            diap.InitFields();
            // This variant stores the bounds as objects in clow and chigh; low and high keep
            // whatever InitFields set.
            diap.clow = low; diap.chigh = high;
            return diap;
        }

        [DebuggerStepThrough]
        public static TypedSet Union(TypedSet s1, TypedSet s2)
        {
            TypedSet res = s1.CloneSet();
            IEnumerator enmr = s2.ht.GetEnumerator();
            while (enmr.MoveNext())
            {
                // Writing through the indexer adds keys that res lacks and leaves existing ones in
                // place, so shared elements appear once: {1,2} with {2,3} gives {1,2,3}.
                res.ht[((IDictionaryEnumerator)enmr).Key] = ((IDictionaryEnumerator)enmr).Key;
            }
            return res;
        }

        [DebuggerStepThrough]
        public static TypedSet Intersect(TypedSet s1, TypedSet s2)
        {
            TypedSet res = new TypedSet();
            IEnumerator enmr = s1.ht.GetEnumerator();
            while (enmr.MoveNext())
            {
                // Only elements of s1 that s2 also contains are copied, so {1,2} with {2,3} gives
                // {2}.
                if (s2.Contains(((IDictionaryEnumerator)enmr).Key))
                    res.ht[((IDictionaryEnumerator)enmr).Key] = ((IDictionaryEnumerator)enmr).Key;
            }
            return res;
        }

        [DebuggerStepThrough]
        public static bool InSet(object obj, TypedSet s)
        {
            // A null element is reported as absent without calling Contains.
            return (obj != null && s.Contains(obj));
        }

        [DebuggerStepThrough]
        public static TypedSet Subtract(TypedSet s1, TypedSet s2)
        {
            TypedSet res = s1.CloneSet();
            IEnumerator enmr = s2.ht.GetEnumerator();
            while (enmr.MoveNext())
            {
                // Removal happens on res while the test reads s1. {1,2,3} minus {2,4} gives {1,3},
                // and 4 is skipped because s1 lacks it.
                if (s1.Contains(((IDictionaryEnumerator)enmr).Key))
                    res.ht.Remove(((IDictionaryEnumerator)enmr).Key);
            }
            return res;
        }

        [DebuggerStepThrough]
        public static bool CompareSetGreater(TypedSet s1, TypedSet s2)
        {
            // Strict superset test: every element of s2 must be in s1, and then at least one
            // element of s1 must be missing from s2. {1,2} against {1} is true, {1} against {1} is
            // false, and an empty s1 is never greater.
            IEnumerator enmr = s2.ht.GetEnumerator();
            enmr.Reset();
            while (enmr.MoveNext())
            {
                if (!s1.Contains(((IDictionaryEnumerator)enmr).Key))
                    return false;
            }
            enmr = s1.ht.GetEnumerator();
            enmr.Reset();
            while (enmr.MoveNext())
            {
                if (!s2.Contains(((IDictionaryEnumerator)enmr).Key))
                    return true;
            }
            return false;
        }

        [DebuggerStepThrough]
        public static bool CompareSetGreaterEqual(TypedSet s1, TypedSet s2)
        {
            // Non-strict superset test: true when s2 has no element outside s1, so an empty s2
            // always gives true.
            IEnumerator enmr = s2.ht.GetEnumerator();
            enmr.Reset();
            while (enmr.MoveNext())
            {
                if (!s1.Contains(((IDictionaryEnumerator)enmr).Key))
                    return false;
            }
            return true;
        }

        [DebuggerStepThrough]
        public static bool CompareSetLess(TypedSet s1, TypedSet s2)
        {
            // Mirror of CompareSetGreater: s1 must lie inside s2, and s2 must have an element that
            // s1 lacks. {1} against {1,2} is true.
            IEnumerator enmr = s1.ht.GetEnumerator();
            enmr.Reset();
            while (enmr.MoveNext())
            {
                if (!s2.Contains(((IDictionaryEnumerator)enmr).Key))
                    return false;
            }
            enmr = s2.ht.GetEnumerator();
            enmr.Reset();
            while (enmr.MoveNext())
            {
                if (!s1.Contains(((IDictionaryEnumerator)enmr).Key))
                    return true;
            }
            return false;
        }


        [DebuggerStepThrough]
        public static bool CompareSetLessEqual(TypedSet s1, TypedSet s2)
        {
            // Subset test: an empty s1 is less than or equal to any set.
            IEnumerator enmr = s1.ht.GetEnumerator();
            enmr.Reset();
            while (enmr.MoveNext())
            {
                if (!s2.Contains(((IDictionaryEnumerator)enmr).Key))
                    return false;
            }
            return true;
        }

        [DebuggerStepThrough]
        public static bool CompareSetEquals(TypedSet s1, TypedSet s2)
        {
            // Different element counts decide the result at once. Equal counts still need the
            // element-by-element walk in both directions.
            if (s1.ht.Count != s2.ht.Count)
                return false;
            IEnumerator enmr = s1.ht.GetEnumerator();
            while (enmr.MoveNext())
            {
                bool containss1 = s1.Contains(((IDictionaryEnumerator)enmr).Key);
                bool containss2 = s2.Contains(((IDictionaryEnumerator)enmr).Key);
                if (containss1 && !containss2)
                    return false;
                if (!containss1 && containss2)
                    return false;
            }
            enmr = s2.ht.GetEnumerator();
            enmr.Reset();
            while (enmr.MoveNext())
            {
                bool containss1 = s1.Contains(((IDictionaryEnumerator)enmr).Key);
                bool containss2 = s2.Contains(((IDictionaryEnumerator)enmr).Key);
                if (containss2 && !containss1)
                    return false;
                if (!containss2 && containss1)
                    return false;
            }
            return true;
        }

        [DebuggerStepThrough]
        public static bool CompareSetInEquals(TypedSet s1, TypedSet s2)
        {
            return !CompareSetEquals(s1, s2);
        }

        [DebuggerStepThrough]
        public static TypedSet CreateSet(params object[] elems)
        {
            TypedSet res = new TypedSet();
            // Elements are added in argument order through IncludeElement; with no arguments the
            // set stays empty.
            for (int i = 0; i < elems.Length; i++)
                res.IncludeElement(elems[i]);
            return res;
        }

        [DebuggerStepThrough]
        public static TypedSet CreateSet()
        {
            return new TypedSet();
        }

        public static TypedSet ClipSetFunc(TypedSet s, object low, object high)
        {
            // The bounds are stored on s itself, Clip works on that same instance, and that
            // instance is returned, so the caller's set is changed in place.
            s.low_bound = low;
            s.upper_bound = high;
            s.Clip();
            return s;
        }
    }
}

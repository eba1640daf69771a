/*
 * Holds one key and object pair of a ReferenceCollector, plus a comparer that orders pairs by key
 * with ordinal, case-sensitive comparison, so "B" sorts before "a".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ReferenceCollectorData
{
    public string key;

    public UnityEngine.Object gameObject;
}

public class ReferenceCollectorDataComparer : IComparer<ReferenceCollectorData>
{
    public int Compare(ReferenceCollectorData x, ReferenceCollectorData y)
    {
        return string.Compare(x.key, y.key, StringComparison.Ordinal);
    }
}

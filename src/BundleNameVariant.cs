/*
 * Byte-backed enum of asset categories, prefab through other, numbered from zero.
 */
using UnityEngine;

public enum BundleNameVariant : byte
{
    prefab		,
    audio		,
    shader		,
    scene		,
    scriptobj	,

    image		,
    text		,
    material	,
    other	,
}

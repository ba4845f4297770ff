namespace CYTEREN.UI.Controls;

/// <summary>
/// Where the pointer is on a tile: outside, inside, on a side (L, R, T, B) or a corner (UL, UR, LL, LR).
/// </summary>
public enum HitType
{
    None,
    Body,
    UL,
    UR,
    LL,
    LR,
    L,
    R,
    T,
    B
}

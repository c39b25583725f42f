namespace LostEmpire.Battleview
{
    /// <summary>
    /// How a weapon effect sprite moves, grows or rotates while shown.
    /// </summary>
    enum WeaponEffectMode
    {
        Move,
        Grow,
        Static,
        GrowRotate,
        StaticRotate,
        MoveRotate

    }
}

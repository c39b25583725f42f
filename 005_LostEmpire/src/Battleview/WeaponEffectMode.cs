namespace LostEmpire.Battleview
{
    /// <summary>
    /// How a weapon effect sprite moves, grows or rotates while shown. Impact shows only the
    /// impact; None draws no mesh, only the emitters and their trail.
    /// </summary>
    enum WeaponEffectMode
    {
        Move,
        Grow,
        Static,
        GrowRotate,
        StaticRotate,
        MoveRotate,
        Impact,
        None
    }
}

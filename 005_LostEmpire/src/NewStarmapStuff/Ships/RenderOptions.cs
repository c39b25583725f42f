/*
 * Bit flags for ship rendering, with each basic option on its own bit. Each combined member joins
 * Diffuse with one effect; for example DiffuseGlowEffect is 1 | 2 = 3.
 */
namespace LostEmpire.NewStarmapStuff.Ships
{
    enum RenderOptions
    { 
        None = 0,
        Diffuse = 1 << 0,
        GlowAlpha = 1 << 1,
        Pulsating = 1 << 2,
        Transparant = 1 << 3,
        Plasma = 1 << 4,
        PlasmaDouble = 1 << 5,
        DiffuseGlowEffect = Diffuse | GlowAlpha,
        DiffusePulseEffect = Diffuse | Pulsating,
        DiffuseTransparant = Diffuse | Transparant,
        DiffusePlasmaEffect = Diffuse | Plasma,
    }
}

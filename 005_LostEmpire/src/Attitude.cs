/*
 * Five diplomatic stances, ordered from War up to Alliance.
 */
namespace LostEmpire
{
    enum Attitude { War, Hostile, Neutral, Friendly, Alliance }
}

/*
 * Five difficulty levels, ordered from VeryEasy up to VeryHard.
 */
namespace LostEmpire
{
    enum Difficulties { VeryEasy, Easy, Normal, Hard, VeryHard }

}

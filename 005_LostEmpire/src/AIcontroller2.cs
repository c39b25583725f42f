/*
 * Holds one shared clsAIMain instance, created when the type initializes.
 */
namespace LostEmpire
{
    static class AIcontroller2
    {
        public static clsAIMain AIController = new clsAIMain();
    }
}

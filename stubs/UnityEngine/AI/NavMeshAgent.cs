// Stand-in for Unity's UnityEngine.AI namespace, written for this project. The game only imports the namespace
// (its units move by their own code), so the agent is a plain component with no navigation members.
namespace UnityEngine.AI
{
    public partial class NavMeshAgent : Behaviour
    {
    }
}

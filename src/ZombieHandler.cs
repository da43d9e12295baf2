using UnityEngine;

/// <summary>
/// Holds the zombie's state, which NavMeshHandler reads to stop the agent.
/// </summary>
public class ZombieHandler : MonoBehaviour {

	public ZombieState zombieState;
}

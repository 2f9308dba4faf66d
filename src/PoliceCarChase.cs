using UnityEngine;
// code if for simple police cars, those run and hit on the player car randomly

public class PoliceCarChase : MonoBehaviour {
	
	private NavMeshAgent navMeshAgent;
	public Transform carToTarget;
	public float policeCar_Chezing_Speed;
	public GameObject HealthBar_Parent;
	public GameObject HealthBar_Child;

	// Use this for initialization
	void Start () {
		
		navMeshAgent = transform.GetComponent<NavMeshAgent>();

			navMeshAgent.speed = policeCar_Chezing_Speed;

	

	}
	
	// Update is called once per frame
	void Update () {
		
			// Within 10 units, or once stopChasing is set, the car stops instead of ramming into
			// the target.
			if (Vector3.Distance(transform.position,carToTarget.position) > 10 && !GameConstants.stopChasing)
			{
				navMeshAgent.SetDestination(carToTarget.transform.position);
				navMeshAgent.Resume();
			}
			else
			{
				navMeshAgent.Stop();
			}

	}
}

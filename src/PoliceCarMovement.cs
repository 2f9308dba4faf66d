using UnityEngine;
// code if for two legs police cars, those move between two paths
public class PoliceCarMovement : MonoBehaviour
{
	private NavMeshAgent navMeshAgent;
	public Transform carToTarget,car2ndTarget;
	public float policeCar_Chezing_Speed;
	public GameObject HealthBar_Parent;
	public GameObject HealthBar_Child;
	public int Total_Health;
	public int current_Health;
	public ParticleSystem explosion;
	NavMeshPath path;

	private bool firstTimeReached = false;
	Vector3 destination;

	// Use this for initialization
	void Start()
	{
	navMeshAgent = GetComponent<NavMeshAgent>();

		destination = carToTarget.transform.position;
		navMeshAgent.SetDestination(destination);

		current_Health = Total_Health;

	}

	// Update is called once per frame
	void Update()
	{

		// destination is the waypoint position captured when it was set, so a moving target is
		// not followed.
		if (Vector3.Distance(destination , transform.position) < 3f)
		{
			ChangeDestination();
		}

	}

	void ChangeDestination()
	{
		// The flag alternates. The first arrival sends the car to car2ndTarget, and the next sends
		// it back.
		if (firstTimeReached)
		{
			destination = carToTarget.transform.position;
			navMeshAgent.SetDestination(destination);

			firstTimeReached = false;
		}
		else
		{
			destination = car2ndTarget.transform.position;
			navMeshAgent.SetDestination(destination);

			firstTimeReached = true;
		}
	}

	public int DoDemage()
	{
		current_Health--;
		Debug.Log("current health down" + current_Health);

		// With Total_Health 4, each hit takes 0.25 off the bar, so a bar scale of 1 becomes 0.75,
		// then 0.5.
		float lostFill = 1f / Total_Health;
		HealthBar_Child.transform.localScale = new Vector3(Mathf.Clamp01(HealthBar_Child.transform.localScale.x - lostFill), HealthBar_Child.transform.localScale.y, HealthBar_Child.transform.localScale.z);

		// Destroy is delayed 2 s so the explosion can play.
		if(current_Health <= 0)
		{
			navMeshAgent.Stop();

			explosion.gameObject.SetActive(true);
			explosion.Play();

			Destroy(gameObject, 2f);
		}

		return current_Health;
	}
}

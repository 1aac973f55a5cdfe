/*
 * Drives one combat unit from a Moob bound through load, whose health, speed, range, damage and
 * reward it uses. Each frame Update refreshes the health bar, sets Animator bools for idle, attack
 * or death, and otherwise walks straight at target. Takehit lowers health, getSpeed restores speed
 * after a hit, toIdle and getup pause the unit for a number of turns, and exit pays the reward
 * through defensecontrol and destroys the unit. Update reads Moob, so load must run before the
 * first frame.
 */
using UnityEngine;
using UnityEngine.UI;
//creaturecontrol
public class creaturecontrol : MonoBehaviour {
	public UnityEngine.AI.NavMeshAgent agent;
	public Transform[] Dess;
	public int speed;
	public int index;
	public GameObject healthShow;
	public Moob Moob;
	public GameObject defensecontrol;
	public int group;
	/// <summary>
	/// Counts the turns left in a pause; toIdle sets it and getup counts it down.
	/// </summary>
	private int waitturn = 0;
	public GameObject target;
	// Use this for initialization
	void Start () {
		agent = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
	}
	public void load(Moob Moob){
		this.Moob = Moob;
		speed = Moob.speed;
	}
	public int showHealth(){
		return Moob.health;
	}
	public void heal(int number){
		Moob.health = Mathf.Min(Moob.health + number,Moob.Maxhealth);
	}
	/// <summary>
	/// Does nothing when target is beyond Moob.range; any exception, such as a null target, is
	/// swallowed.
	/// </summary>
	public void attack(){
		try {
			if (Vector3.Distance(transform.position,target.transform.position)>Moob.range)
			return ;
		target.GetComponent<creaturecontrol>().Takehit(Moob.damage);
		}
		catch(System.Exception e){
		}
	}
	// Update is called once per frame
	void Update () {
		HealthShow();
		// Only starts the death animation; the unit stays and keeps running Update until exit
		// destroys it.
		if (Moob.health <= 0)
			beKilled();
		// With no target, or an inactive one, the unit idles and stops moving.
		if (target == null|| target.activeSelf == false) {
			gameObject.GetComponent<Animator>().SetBool("Attack", false);
			gameObject.GetComponent<Animator>().SetBool("Idle", true);
			return;
		}
		gameObject.GetComponent<Animator>().SetBool("Idle", false);
		// Once in range it plays the attack animation and stops, so it does not keep pushing into
		// the target.
		if (Vector3.Distance(transform.position,target.transform.position)<=Moob.range){
			gameObject.GetComponent<Animator>().SetBool("Attack", true);
			return;
		}
		gameObject.GetComponent<Animator>().SetBool("Attack", false);
		MoveTest(MoveTowardsTest);
		// Speed comes back only after waitturn reaches zero and no hit animation is playing.
		if (waitturn <= 0&&gameObject.GetComponent<Animator>().GetBool("TakeHit") == false)
			recover();
	}
	public void exit(){
		defensecontrol.GetComponent<defensecontrol>().Awardshow(Moob.Rewarded,gameObject);
		defensecontrol.GetComponent<defensecontrol>().enerchange(Moob.Rewarded);
		Destroy(gameObject);
	}
	public void beKilled(){
		gameObject.GetComponent<Animator>().SetBool("Death", true);
	}
	public void toIdle(int turn){
		gameObject.GetComponent<Animator>().SetBool("Idle", true);
		speed = 0;
		waitturn = turn;
	}
	void recover(){
		speed = Moob.speed;
		gameObject.GetComponent<Animator>().SetBool("Idle", false);
	}
	public void Takehit(){ 
		gameObject.GetComponent<Animator>().SetBool("TakeHit", true);
		gameObject.GetComponent<Animator>().SetBool("test", true);
		Moob.health = Moob.health - 5;
	}
	/// <summary>
	/// Health is not clamped and may go below zero; Update then calls beKilled. The parameterless
	/// overload always deals 5.
	/// </summary>
	public void Takehit(int t){ 
		gameObject.GetComponent<Animator>().SetBool("TakeHit", true);
		gameObject.GetComponent<Animator>().SetBool("test", true);
		Moob.health = Moob.health - t;
	}
	/// <summary>
	/// Clears the hit flags and restores speed only when the unit is not idling.
	/// </summary>
	public void getSpeed(){
		gameObject.GetComponent<Animator>().SetBool("TakeHit", false);
		gameObject.GetComponent<Animator>().SetBool("test",false);
		if (gameObject.GetComponent<Animator>().GetBool("Idle") == false)
			speed = Moob.speed;
		gameObject.GetComponent<Animator>().SetBool("TakeHit", false);
	}
	public void clearspeed(){
		speed = 0;
	}
	/// <summary>
	/// The path argument is ignored; this always moves straight at target.
	/// </summary>
	public void MoveTest(FindPath path ){
		MoveTowardsTest();
	}
	public void getup(){
		waitturn--;
	}
	public void HealthShow(){
		// Fills the child image "血量" with the health ratio; 30 of 120 gives 0.25.
		healthShow.transform.Find("血量").GetComponent<Image>().fillAmount = (float)Moob.health / (float)Moob.Maxhealth;
	}
	public void NavMeshTest(){

		agent.SetDestination(Dess[index].position);
	}
	/// <summary>
	/// MoveTowards never overshoots the target. With more than three children k is -1, which flips
	/// the sign of x and sets z to -1; x points toward the target's side.
	/// </summary>
	public void MoveTowardsTest(){
		 transform.position = Vector3.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
		bool flag = gameObject.transform.childCount>3;
        int k = 1;
		if (flag) k = -1;
        if (target.transform.position.x - transform.position.x>0)
			gameObject.transform.localScale = new Vector3(Mathf.Abs(gameObject.transform.localScale.x)*k,gameObject.transform.localScale.y,1*k);
		else
			gameObject.transform.localScale = new Vector3(-Mathf.Abs(gameObject.transform.localScale.x)*k,gameObject.transform.localScale.y,1*k);
	}
	public void TranslateTest(){
		// Translate works in local space by default and moves toward Dess[index] at speed units
		// per second.
		transform.Translate((Dess[index].position-transform.position).normalized*speed*Time.deltaTime);
	}
}

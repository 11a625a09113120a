/*
 * A destructible object. When the car enters its trigger, it credits the active demolition mission
 * once and explodes after timeBeforeExplode seconds.
 */
using UnityEngine;

public class DemolitionOne : MonoBehaviour {
	
	
	public Transform balloonExplode;
	
	public float timeBeforeExplode;

    private DemolitionMain myDemo;
    private DemolitionCount myDemoCount;
	
	public bool isDead;
	
	public GameObject destroy;

	void Start ()
    {
        // Demolition missions report to DemolitionMain; any other mission type reports to
        // DemolitionCount.
        if (Config.currentMISSION.Type == Config.typeDemolition)
        {
            myDemo = (DemolitionMain)GameObject.Find("Mission").GetComponent(typeof(DemolitionMain));
        }else {
            myDemoCount = (DemolitionCount)GameObject.Find("Mission").GetComponent(typeof(DemolitionCount));
        }
		isDead = false;
	}
	
	void OnTriggerEnter(Collider check)
	{
		// isDead makes each object count only once. Hits after a timed demolition has ended are
		// ignored.
		if( (myDemo && myDemo.isFinnished) || isDead) return;
		
		if(check.gameObject.layer==8 ){ // Car
			
			isDead = true;
            if (myDemo)
            {
                myDemo.touchObject();
            }else {
                myDemoCount.touchObject();
            }
			
			// Invoke calls Explosed by its name, so the string must match the method name.
			Invoke("Explosed",timeBeforeExplode);
			
		}
	}
	
	void Explosed()
	{
		audio.Play();
		
		// Particule
		if(balloonExplode!=null)
		Instantiate(balloonExplode, transform.position+Vector3.up*3, transform.rotation);
		
		// Destroy cars !
		if(destroy != null)
		{
			Destroy(destroy);
		}
	}
}

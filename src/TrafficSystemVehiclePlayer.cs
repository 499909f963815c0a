/*
 * Vehicle subclass that overrides Start and Update without calling the base versions, and routes
 * traffic-light trigger notifications through a delegate it wires up itself.
 */
using UnityEngine;

public class TrafficSystemVehiclePlayer : TrafficSystemVehicle
{
    public delegate void HasEnteredTrafficLightTrigger( TrafficSystemTrafficLight a_trafficLight );
    public HasEnteredTrafficLightTrigger hasEnteredTrafficLightTrigger;

	// Use this for initialization
	public override void Start ()
    {
        // Until Start runs, the delegate holds no handler unless one is assigned elsewhere.
        hasEnteredTrafficLightTrigger += new HasEnteredTrafficLightTrigger(ProcessHasEnteredTrafficLightTrigger);
	}
	
	// Update is called once per frame
	public override void Update ()
    {
	    	
	}

    public void ProcessHasEnteredTrafficLightTrigger(TrafficSystemTrafficLight a_trafficLight)
    {

    }
}

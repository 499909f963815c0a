// Stand-in for the two classes of the traffic system asset that the player's script uses: the
// vehicle it derives from and the traffic light its report names. They drive no traffic.
using UnityEngine;

public class TrafficSystemVehicle : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}

public class TrafficSystemTrafficLight : MonoBehaviour
{
}

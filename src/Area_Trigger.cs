/// <summary>
/// Logs tags of colliders entering and leaving this trigger, and sets the Final_Manager's isSafe
/// flag when a Car_Colliders-tagged collider leaves.
/// </summary>
public class Area_Trigger : UnityEngine.MonoBehaviour {

    public Final_Manager FM;
    private void OnTriggerEnter(UnityEngine.Collider C)
    {
        print("Enter : "+C.collider.tag);
    }

    private void OnTriggerExit(UnityEngine.Collider C)
    {
        print("Exit : " + C.collider.tag);
        if(C.collider.tag=="Car_Colliders"){
            FM.isSafe = true;
        }
    }
}

/// <summary>
/// Sets the Final_Manager's isCopCar flag while a collider named Cop_Car is inside this trigger,
/// and clears it when that collider leaves.
/// </summary>
public class Detect_Cop_Car_Touch : UnityEngine.MonoBehaviour {
    public Final_Manager FM;
    private void OnTriggerEnter(UnityEngine.Collider C)
    {
        if(C.collider.name=="Cop_Car"){
            FM.isCopCar = true;

        }
    }

    private void OnTriggerExit(UnityEngine.Collider C)
    {
        if (C.collider.name == "Cop_Car")
        {
            FM.isCopCar = false;
        }
    }
}

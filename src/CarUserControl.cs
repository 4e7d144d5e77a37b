using UnityEngine;

/// <summary>
/// On the car and the bike: the seat the goat is placed on, and the vehicle's rigidbody.
/// </summary>
public class CarUserControl : MonoBehaviour
{
	// The vehicle of the current controller: the bike's while the bike is played, else the car's.
	public static CarUserControl Instance
	{
		get {
			GameplayManager game = GameplayManager.Instance;
			GameObject vehicle = game.mGameContoller == eGAME_CONTROLLER.Bike ? game.mg_Bike : game.mg_Car;
			return vehicle.GetComponent<CarUserControl> ();
		}
	}

	public Transform GoatSitPos;

	// As CharacterController1.SetRigidBody: kinematic without gravity, or driven by physics.
	public void SetRigidBodyForCar (bool isKinematic)
	{
		GetComponent<Rigidbody> ().isKinematic = isKinematic;
		GetComponent<Rigidbody> ().useGravity = !isKinematic;
	}
}

/*
 * Stores cart behaviour tuning values as serialized fields on a ScriptableObject asset, created
 * from the Create menu and edited in the Inspector. The initializers are only the defaults a newly
 * created asset starts with. Values saved in an existing asset take their place, so changing a
 * number here does not alter assets already made.
 */
using UnityEngine;


[CreateAssetMenu(fileName="Cart Behav Multipliers")]
public class MultipliersAsset : ScriptableObject {

	//SPEED MULTIPLIERS
	public float rocketTimeMultipler = .4f;
	public float rocketThrustMultiplier = .45f;
	public float boostTimeMultiplier = 1f;
	public float redBarTreshold = .84f;
	public float massMultiplier = .09f;
	public float gravityMultipier = 7.6f;
	public float dragMultipier = .0001f;


	public float cameraFarOutFactor = 70f;
	public bool funkyGravityAdjustmentBasedOnHeight;

	public float addBackTorqueMultiplier = 6f;

	/// <summary>
	/// Fields without an initializer, such as this one, start at 0 or false in a new asset.
	/// Anything multiplied by them gives 0 until a value is set in the Inspector.
	/// </summary>
	public float rocketThurstMultiplierMultiplier;
	public float wingPowerUp = .09f;
	public float wingPowerFwd = .6f;
	public float wingAreodynamicMultiplier = .8f;
	public float wheelFrictionMultiplier = 2f;
	public float jumpOutEnergyMultiplier = 10f;
	public float jumpOutEnergyPenalty = .5f;
	public float cartAngleDragMultiplier = 1.6f;
	public float cartAngleTorqueMultiplier = .66f;
	public float rocketTorqueDeminisherConstant;
	public float areoWorkingSpeedTreshold = 16f;
	public float cartElementPrice = 1f;
	public float dragMultAtEagleHasLanded;
	public float areoStunt = 15f;
	public float rocketThrustDragMult;
	public float pickUpFuelMult = .8f;
	public float boosterFuelUsageRatioDivider = 10f;

	public float rocketTorqueDeminisher = .009f;
	public float dragMagnitudeMathfPow = 2f;
	public float rocketThrustDragPow = .5f;

	public float coinLineSpacingMult;
	public float coinLineSpacingMultMult;

	public int minimumAmountEarned = 20;
	public float afterHopinSpeedBoostMultiplier = 1f;
	public float criticalMultiplier = 2.4f;
	public float jumpMomentBoostMult = 8f;

	public float cartAnimSpeedMult;
	public Vector3 wheelBouncinessStaticDynamicFriction;
	public float walkInMultiplier= 4f;
	public float multWeightAtRunning = .5f;
	public float multGravityAtRunning = 100000f;
	public float heagleHasLandedMassMultiplier = 200f;

}

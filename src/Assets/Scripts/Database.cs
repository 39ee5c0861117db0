/*
 * Defines the cart's tunable parameter record and builds a finished cart's parameters from it. A
 * CartElement is filled either in the inspector or from a CartItem by reading named parameters.
 * Database.CombineParametersToCartContainer walks a flag array and adds up the CartElement of
 * every flagged slot in databaseAsset with CombineCartElements. It then always adds slot 79 on top
 * and hands the total to the CartContainer object through SendMessage. Refresh starts this round
 * by asking the container's local save to send its cart array for processing.
 */
using UnityEngine;
using System;

/// <summary>
/// Serializable, so Unity can show and store these records in the inspector and inside assets such
/// as CartItemDatabaseAsset.
/// </summary>
[System.Serializable]
public class CartElement
{
    public string Name;

    /// <summary>
    /// state, price, typeOfElement, expNeededToBecomeAvailable and the two achievement fields are
    /// never copied by CombineCartElements. A combined cart therefore always has them at 0, and
    /// Name at null.
    /// </summary>
    public int state;
    public int price;
    public int typeOfElement;
    public int expNeededToBecomeAvailable;
    public int achievmentNumber;
    public int maxAchievmentScore;
    public float HopInTime;
    public float JumpTime;
    /// <summary>
    /// These curve selectors are ints, yet CombineCartElements adds them like the bonuses: a hop-in
    /// curve of 1 on one part and 2 on another gives 3 on the combined cart.
    /// </summary>
    public int typeOfHopInCurve;
    public int typeOfJumpCurve;
    public float bonusToRunningDistance;
    public float bonusToRunningSpeedBoost;
    public float bonusToRunningSpeedConstant;
    public float bonusToRunningSpeedIn;
    public float bonusToJumpOut;
    public float bonusToPhysicsWeightGlobal;
    public float bonusToPhysicsWeightAtRunning;
    public float bonusToPhysicsWeightAtHopIn;
    public float bonusToPhysicsWeightAtJumpOut;
    public float bonusToPhysicsWeightAtLanded;
    public float bonusToPhysicsWeightAtFail;
    public float bonusToPhysicsGravityGlobal;
    public float bonusToPhysicsGravityAtRunning;
    public float bonusToPhysicsGravityAtHopIn;
    public float bonusToPhysicsGravityAtJumpOut;
    public float bonusToPhysicsGravityAtLanded;
    public float bonusToPhysicsGravityAtFail;
    public float bonusToPhysicsDragGlobal;
    public float bonusToPhysicsDragAtRunning;
    public float bonusToPhysicsDragAtHopIn;
    public float bonusToPhysicsDragAtJumpOut;
    public float bonusToPhysicsDragAtLanded;
    public float bonusToPhysicsDragAtFail;
    public float bonusToDragSlowdownAtLanding;
    public float bonusToTurningDragSlowdownAtLanding;
    public int typeOfLandingSlowdownCurve;
    public float bonusToTurningDrag;
    public float bonusToTurningSpeedGlobal;
    public float bonusToFuelAmount;
    public float bonusToFuelBurnOut;
    public float bonusToRocketAcceleration;
    public int typeOfRocketAccelerationCurve;
    public float bonusToDynamicFriction;
    public float bonusToStaticFriction;
    public float bonusToBounce;
    public float bonusToHopInMultiplier;
    public float bonusToJumpOutMultipler;
    public float accelerationAfterHopIn;
    public float health;
    public float bonusX03;
    public float bonusX04;
    public float hopInTimeMultiplier;
    public float jumpOutTimeMultiplier;
    public float rideEndTime;
    public float rocketThrustMultiplier;
    public float touchdownDragTimer;
    public float angularTouchdownSlowdown;
    public float angularTouchdownSlowdownSpeed;
    public float atmosphereBonus;
    public float atmosphereHeight;
    public float stratosphereHeight;
    public float atmosphereDragBonus;
    public float frictionTreshold;
    public float frictionForce;
    public float rocketBonusMultiplier;
    public float criticalTheshold;
    public float criticalBonus;
    public float bootSwipeMax;
    public float bootSwipeBonus;
    public float wingTime;
    public float wingPower;
    public float tankFuel;
    public float tankFuelBurnout;
    public float tankFuelPower;
    public float endOfRideTimer;
    public float hoopForwardBoost;
    public int soundNumberRocket;
    public int soundNumberCart;
    public int soundNumberWheels;
    public float upForce;
    /// <summary>
    /// Filled from two separate parameters, WigforceMinMaxX and WigforceMinMaxY, and summed
    /// component by component when elements are combined.
    /// </summary>
    public Vector2 wigforceMinMax;
    public float rampStartChunk;
    /// <summary>
    /// Leaves every field at its default (0, null, Vector2.zero). CombineParametersToCartContainer
    /// relies on this as the neutral starting value of its running sum.
    /// </summary>
    public CartElement()
    {

    }
    /// <summary>
    /// Copies each parameter out of a CartItem by its string key. Each key must match the spelling
    /// GetParam knows, including the uncorrected ones such as BonusToJumpOutMultipler and
    /// CriticalTheshold. Integer fields take an explicit (int) cast of the returned value, which
    /// truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
    /// </summary>
    public CartElement(CartItem cartItem)
    {
        // Uses the Unity object name of the CartItem, not a stored parameter.
        Name = cartItem.name;

        state = (int)cartItem.GetParam("State");
        price = (int)cartItem.GetParam("Price");
        typeOfElement = (int)cartItem.GetParam("TypeOfElement");
        expNeededToBecomeAvailable = (int)cartItem.GetParam("ExpNeededToBecomeAvailable");
        achievmentNumber = (int)cartItem.GetParam("AchievementNumber");
        maxAchievmentScore = (int)cartItem.GetParam("MaxAchievementScore");
        HopInTime = cartItem.GetParam("HopInTime");
        JumpTime = cartItem.GetParam("JumpTime");
        typeOfHopInCurve = (int)cartItem.GetParam("TypeOfHopInCurve");
        typeOfJumpCurve = (int)cartItem.GetParam("TypeOfJumpCurve");
        bonusToRunningDistance = cartItem.GetParam("BonusToRunningDistance");
        bonusToRunningSpeedBoost = cartItem.GetParam("BonusToRunningSpeedBoost");
        bonusToRunningSpeedConstant = cartItem.GetParam("BonusToRunningSpeedConstant");
        bonusToRunningSpeedIn = cartItem.GetParam("BonusToRunningSpeedIn");
        bonusToJumpOut = cartItem.GetParam("BonusToJumpOut");
        bonusToPhysicsWeightGlobal = cartItem.GetParam("BonusToPhysicsWeightGlobal");
        bonusToPhysicsWeightAtRunning = cartItem.GetParam("BonusToPhysicsWeightAtRunning");
        bonusToPhysicsWeightAtHopIn = cartItem.GetParam("BonusToPhysicsWeightAtHopIn");
        bonusToPhysicsWeightAtJumpOut = cartItem.GetParam("BonusToPhysicsWeightAtJumpOut");
        bonusToPhysicsWeightAtLanded = cartItem.GetParam("BonusToPhysicsWeightAtLanded");
        bonusToPhysicsWeightAtFail = cartItem.GetParam("BonusToPhysicsWeightAtFail");
        bonusToPhysicsGravityGlobal = cartItem.GetParam("BonusToPhysicsGravityGlobal");
        bonusToPhysicsGravityAtRunning = cartItem.GetParam("BonusToPhysicsGravityAtRunning");
        bonusToPhysicsGravityAtHopIn = cartItem.GetParam("BonusToPhysicsGravityAtHopIn");
        bonusToPhysicsGravityAtJumpOut = cartItem.GetParam("BonusToPhysicsGravityAtJumpOut");
        bonusToPhysicsGravityAtLanded = cartItem.GetParam("BonusToPhysicsGravityAtLanded");
        bonusToPhysicsGravityAtFail = cartItem.GetParam("BonusToPhysicsGravityAtFail");
        bonusToPhysicsDragGlobal = cartItem.GetParam("BonusToPhysicsDragGlobal");
        bonusToPhysicsDragAtRunning = cartItem.GetParam("BonusToPhysicsDragAtRunning");
        bonusToPhysicsDragAtHopIn = cartItem.GetParam("BonusToPhysicsDragAtHopIn");
        bonusToPhysicsDragAtJumpOut = cartItem.GetParam("BonusToPhysicsDragAtJumpOut");
        bonusToPhysicsDragAtLanded = cartItem.GetParam("BonusToPhysicsDragAtLanded");
        bonusToPhysicsDragAtFail = cartItem.GetParam("BonusToPhysicsDragAtFail");
        bonusToDragSlowdownAtLanding = cartItem.GetParam("BonusToDragSlowdownAtLanding");
        bonusToTurningDragSlowdownAtLanding = cartItem.GetParam("BonusToTurningDragSlowdownAtLanding");
        typeOfLandingSlowdownCurve = (int)cartItem.GetParam("TypeOfLandingSlowdownCurve");
        bonusToTurningDrag = cartItem.GetParam("BonusToTurningDrag");
        bonusToTurningSpeedGlobal = cartItem.GetParam("BonusToTurningSpeedGlobal");
        bonusToFuelAmount = cartItem.GetParam("BonusToFuelAmount");
        bonusToFuelBurnOut = cartItem.GetParam("BonusToFuelBurnOut");
        bonusToRocketAcceleration = cartItem.GetParam("BonusToRocketAcceleration");
        typeOfRocketAccelerationCurve = (int)cartItem.GetParam("TypeOfRocketAccelerationCurve");
        bonusToDynamicFriction = cartItem.GetParam("BonusToDynamicFriction");
        bonusToStaticFriction = cartItem.GetParam("BonusToStaticFriction");
        bonusToBounce = cartItem.GetParam("BonusToBounce");
        bonusToHopInMultiplier = cartItem.GetParam("BonusToHopInMultiplier");
        bonusToJumpOutMultipler = cartItem.GetParam("BonusToJumpOutMultipler");
        accelerationAfterHopIn = cartItem.GetParam("AccelerationAfterHopIn");
        health = cartItem.GetParam("Health");
        bonusX03 = cartItem.GetParam("BonusX03");
        bonusX04 = cartItem.GetParam("BonusX04");
        hopInTimeMultiplier = cartItem.GetParam("HopInTimeMultiplier");
        jumpOutTimeMultiplier = cartItem.GetParam("JumpOutTimeMultiplier");
        rideEndTime = cartItem.GetParam("RideEndTime");
        rocketThrustMultiplier = cartItem.GetParam("RocketThrustMultiplier");
        touchdownDragTimer = cartItem.GetParam("TouchdownDragTimer");
        angularTouchdownSlowdown = cartItem.GetParam("AngularTouchdownSlowdown");
        angularTouchdownSlowdownSpeed = cartItem.GetParam("AngularTouchdownSlowdownSpeed");
        atmosphereBonus = cartItem.GetParam("AtmosphereBonus");
        atmosphereHeight = cartItem.GetParam("AtmosphereHeight");
        stratosphereHeight = cartItem.GetParam("StratosphereHeight");
        atmosphereDragBonus = cartItem.GetParam("AtmosphereDragBonus");
        frictionTreshold = cartItem.GetParam("FrictionTreshold");
        frictionForce = cartItem.GetParam("FrictionForce");
        rocketBonusMultiplier = cartItem.GetParam("RocketBonusMultiplier");
        criticalTheshold = cartItem.GetParam("CriticalTheshold");
        criticalBonus = cartItem.GetParam("CriticalBonus");
        bootSwipeMax = cartItem.GetParam("BootSwipeMax");
        bootSwipeBonus = cartItem.GetParam("BootSwipeBonus");
        wingTime = cartItem.GetParam("WingTime");
        wingPower = cartItem.GetParam("WingPower");
        tankFuel = cartItem.GetParam("TankFuel");
        tankFuelBurnout = cartItem.GetParam("TankFuelBurnout");
        tankFuelPower = cartItem.GetParam("TankFuelPower");
        endOfRideTimer = cartItem.GetParam("EndOfRideTimer");
        hoopForwardBoost = cartItem.GetParam("HoopForwardBoost");
        soundNumberRocket = (int)cartItem.GetParam("SoundNumberRocket");
        soundNumberCart = (int)cartItem.GetParam("SoundNumberCart");
        soundNumberWheels = (int)cartItem.GetParam("SoundNumberWheels");
        upForce = cartItem.GetParam("UpForce");
        // One Vector2 is built from two scalar parameters, X first then Y.
        wigforceMinMax = new Vector2(cartItem.GetParam("WigforceMinMaxX"), cartItem.GetParam("WigforceMinMaxY"));
        rampStartChunk = cartItem.GetParam("RampStartChunk");
    }
    public void test()
    {

    }
}






/// <summary>
/// Turns the set of equipped cart parts into one summed CartElement and delivers it to the
/// CartContainer object.
/// </summary>
public class Database : MonoBehaviour
{
    /// <summary>
    /// Source of the per-slot CartElements. The slot index used in CombineParametersToCartContainer
    /// is the array index here, and slot 79 must exist.
    /// </summary>
    public CartItemDatabaseAsset databaseAsset;
    /// <summary>
    /// Cached by Refresh on each call; the other methods look the container up again instead of
    /// using this field.
    /// </summary>
    CartBehav cbeh;
    CartElement[] cartElementArray = new CartElement[80];
    [ContextMenu("Refresh Cart")]
   public void Refresh()
    {
        // GameObject.Find matches by name among active objects and returns null when none is
        // found, so a missing or inactive CartContainer, or one without CartBehav, throws here.
        cbeh = GameObject.Find("CartContainer").GetComponent<CartBehav>();
        // Starts the round trip: the container's local save is asked to push its cart array back
        // to the database for processing.
        cbeh.localSave.SendCartArrToDatabaseForProcessing();
    }


    /// <summary>
    /// Treats elementsArr as one flag per slot. Only the value 1 selects the matching
    /// databaseAsset.cartElementArray entry; any other value skips it. Every index in elementsArr
    /// must exist in that array. Example: flags set at indices 1 and 13 give element[1] +
    /// element[13] + element[79], each field added separately.
    /// </summary>
    public void CombineParametersToCartContainer(int [] elementsArr)
    {
        // Starts from an all-zero record, so an array with no flags set yields exactly element 79.
        CartElement cartElement = new CartElement();

        for (int i = 0; i < elementsArr.Length; i++)
        {
            if (elementsArr[i] == 1)
            {          
            // Each step allocates a new record, so the asset's stored elements are never modified
            // by the summing.
            cartElement = Database.CombineCartElements(cartElement, databaseAsset.cartElementArray[i]);
            }         
        }
        // Slot 79 is added after the loop whatever the flags say. If elementsArr is long enough to
        // flag index 79 too, that element is counted twice.
        cartElement = Database.CombineCartElements(cartElement, databaseAsset.cartElementArray[79]);
        // SendMessage calls SetMainCartElement on every script attached to the found object and
        // passes the summed record as its argument. It throws if Find returns null.
        GameObject.Find("CartContainer").SendMessage("SetMainCartElement", cartElement);
    }

    /// <summary>
    /// True only for slot indices 13 through 24 inclusive (twelve values); every other index,
    /// including negatives, gives false.
    /// </summary>
    public static bool CheckIfRocket(int i)
    {
        if (i == 13 || i == 14 || i == 15 || i == 16 || i == 17 || i == 18 || i == 19 || i == 20 || i == 21 || i == 22 || i == 23 || i == 24)
        {
            return true;
        }
        else
            return false;
    }    public static bool CheckIfFuel(int i)
    {
        // True only for slot indices 40 through 45 inclusive (six values).
        if (i == 40 || i == 41 || i == 42 || i == 43 || i == 44 || i == 45)
        {
            return true;
        }
        else
            return false;
    }
    /// <summary>
    /// Returns a new CartElement whose fields are the sums of the two inputs, leaving both inputs
    /// untouched. Floats, ints and the Vector2 are all added, so counts such as sound numbers and
    /// curve types add up as well. For example, 2 plus 3 gives 5. Name and the shop or progression
    /// fields (state, price, typeOfElement, experience and achievement values) are not set, so they
    /// stay at their defaults in the result.
    /// </summary>
    public static CartElement CombineCartElements(CartElement C1, CartElement C2)
    {
        return new CartElement()
        {
            HopInTime = C1.HopInTime + C2.HopInTime,
            JumpTime = C1.JumpTime + C2.JumpTime,
            typeOfHopInCurve = C1.typeOfHopInCurve + C2.typeOfHopInCurve,
            typeOfJumpCurve = C1.typeOfJumpCurve + C2.typeOfJumpCurve,
            bonusToRunningDistance = C1.bonusToRunningDistance + C2.bonusToRunningDistance,
            bonusToRunningSpeedBoost = C1.bonusToRunningSpeedBoost + C2.bonusToRunningSpeedBoost,
            bonusToRunningSpeedConstant = C1.bonusToRunningSpeedConstant + C2.bonusToRunningSpeedConstant,
            bonusToRunningSpeedIn = C1.bonusToRunningSpeedIn + C2.bonusToRunningSpeedIn,
            bonusToJumpOut = C1.bonusToJumpOut + C2.bonusToJumpOut,
            bonusToPhysicsWeightGlobal = C1.bonusToPhysicsWeightGlobal + C2.bonusToPhysicsWeightGlobal,
            bonusToPhysicsWeightAtRunning = C1.bonusToPhysicsWeightAtRunning + C2.bonusToPhysicsWeightAtRunning,
            bonusToPhysicsWeightAtHopIn = C1.bonusToPhysicsWeightAtHopIn + C2.bonusToPhysicsWeightAtHopIn,
            bonusToPhysicsWeightAtJumpOut = C1.bonusToPhysicsWeightAtJumpOut + C2.bonusToPhysicsWeightAtJumpOut,
            bonusToPhysicsWeightAtLanded = C1.bonusToPhysicsWeightAtLanded + C2.bonusToPhysicsWeightAtLanded,
            bonusToPhysicsWeightAtFail = C1.bonusToPhysicsWeightAtFail + C2.bonusToPhysicsWeightAtFail,
            bonusToPhysicsGravityGlobal = C1.bonusToPhysicsGravityGlobal + C2.bonusToPhysicsGravityGlobal,
            bonusToPhysicsGravityAtRunning = C1.bonusToPhysicsGravityAtRunning + C2.bonusToPhysicsGravityAtRunning,
            bonusToPhysicsGravityAtHopIn = C1.bonusToPhysicsGravityAtHopIn + C2.bonusToPhysicsGravityAtHopIn,
            bonusToPhysicsGravityAtJumpOut = C1.bonusToPhysicsGravityAtJumpOut + C2.bonusToPhysicsGravityAtJumpOut,
            bonusToPhysicsGravityAtLanded = C1.bonusToPhysicsGravityAtLanded + C2.bonusToPhysicsGravityAtLanded,
            bonusToPhysicsGravityAtFail = C1.bonusToPhysicsGravityAtFail + C2.bonusToPhysicsGravityAtFail,
            bonusToPhysicsDragGlobal = C1.bonusToPhysicsDragGlobal + C2.bonusToPhysicsDragGlobal,
            bonusToPhysicsDragAtRunning = C1.bonusToPhysicsDragAtRunning + C2.bonusToPhysicsDragAtRunning,
            bonusToPhysicsDragAtHopIn = C1.bonusToPhysicsDragAtHopIn + C2.bonusToPhysicsDragAtHopIn,
            bonusToPhysicsDragAtJumpOut = C1.bonusToPhysicsDragAtJumpOut + C2.bonusToPhysicsDragAtJumpOut,
            bonusToPhysicsDragAtLanded = C1.bonusToPhysicsDragAtLanded + C2.bonusToPhysicsDragAtLanded,
            bonusToPhysicsDragAtFail = C1.bonusToPhysicsDragAtFail + C2.bonusToPhysicsDragAtFail,
            bonusToDragSlowdownAtLanding = C1.bonusToDragSlowdownAtLanding + C2.bonusToDragSlowdownAtLanding,
            bonusToTurningDragSlowdownAtLanding = C1.bonusToTurningDragSlowdownAtLanding + C2.bonusToTurningDragSlowdownAtLanding,
            typeOfLandingSlowdownCurve = C1.typeOfLandingSlowdownCurve + C2.typeOfLandingSlowdownCurve,
            bonusToTurningDrag = C1.bonusToTurningDrag + C2.bonusToTurningDrag,
            bonusToTurningSpeedGlobal = C1.bonusToTurningSpeedGlobal + C2.bonusToTurningSpeedGlobal,
            bonusToFuelAmount = C1.bonusToFuelAmount + C2.bonusToFuelAmount,
            bonusToFuelBurnOut = C1.bonusToFuelBurnOut + C2.bonusToFuelBurnOut,
            bonusToRocketAcceleration = C1.bonusToRocketAcceleration + C2.bonusToRocketAcceleration,
            typeOfRocketAccelerationCurve = C1.typeOfRocketAccelerationCurve + C2.typeOfRocketAccelerationCurve,
            bonusToDynamicFriction = C1.bonusToDynamicFriction + C2.bonusToDynamicFriction,
            bonusToStaticFriction = C1.bonusToStaticFriction + C2.bonusToStaticFriction,
            bonusToBounce = C1.bonusToBounce + C2.bonusToBounce,
            bonusToHopInMultiplier = C1.bonusToHopInMultiplier + C2.bonusToHopInMultiplier,
            bonusToJumpOutMultipler = C1.bonusToJumpOutMultipler + C2.bonusToJumpOutMultipler,
            accelerationAfterHopIn = C1.accelerationAfterHopIn + C2.accelerationAfterHopIn,
            health = C1.health + C2.health,
            bonusX03 = C1.bonusX03 + C2.bonusX03,
            bonusX04 = C1.bonusX04 + C2.bonusX04,
            hopInTimeMultiplier = C1.hopInTimeMultiplier + C2.hopInTimeMultiplier,
            jumpOutTimeMultiplier = C1.jumpOutTimeMultiplier + C2.jumpOutTimeMultiplier,
            rideEndTime = C1.rideEndTime + C2.rideEndTime,
            rocketThrustMultiplier = C1.rocketThrustMultiplier + C2.rocketThrustMultiplier,
            touchdownDragTimer = C1.touchdownDragTimer + C2.touchdownDragTimer,
            angularTouchdownSlowdown = C1.angularTouchdownSlowdown + C2.angularTouchdownSlowdown,
            atmosphereHeight = C1.atmosphereHeight + C2.atmosphereHeight,
            stratosphereHeight = C1.stratosphereHeight + C2.stratosphereHeight,
            atmosphereBonus = C1.atmosphereBonus + C2.atmosphereBonus,
            atmosphereDragBonus = C1.atmosphereDragBonus + C2.atmosphereDragBonus,
            frictionTreshold = C1.frictionTreshold + C2.frictionTreshold,
            frictionForce = C1.frictionForce + C2.frictionForce,
            rocketBonusMultiplier = C1.rocketBonusMultiplier + C2.rocketBonusMultiplier,
            criticalTheshold = C1.criticalTheshold + C2.criticalTheshold,
            criticalBonus = C1.criticalBonus + C2.criticalBonus,
            bootSwipeMax = C1.bootSwipeMax + C2.bootSwipeMax,
            bootSwipeBonus = C1.bootSwipeBonus + C2.bootSwipeBonus,
            wingTime = C1.wingTime + C2.wingTime,
            wingPower = C1.wingPower + C2.wingPower,
            tankFuel = C1.tankFuel + C2.tankFuel,
            tankFuelBurnout = C1.tankFuelBurnout + C2.tankFuelBurnout,
            tankFuelPower = C1.tankFuelPower + C2.tankFuelPower,
            endOfRideTimer = C1.endOfRideTimer + C2.endOfRideTimer,
            hoopForwardBoost = C1.hoopForwardBoost + C2.hoopForwardBoost,
            angularTouchdownSlowdownSpeed = C1.angularTouchdownSlowdownSpeed + C2.angularTouchdownSlowdownSpeed,
            soundNumberRocket = C1.soundNumberRocket + C2.soundNumberRocket,
            soundNumberCart = C1.soundNumberCart + C2.soundNumberCart,
            soundNumberWheels = C1.soundNumberWheels + C2.soundNumberWheels,
            upForce = C1.upForce + C2.upForce,
            wigforceMinMax = C1.wigforceMinMax + C2.wigforceMinMax,
            rampStartChunk = C1.rampStartChunk + C2.rampStartChunk,

        };
    }
}

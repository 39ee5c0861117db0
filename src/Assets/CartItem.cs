/*
 * Flattens a CartElement's settings into a named list of float parameters that can be serialized,
 * looked up by name and summed with other items. The CartElement constructor copies only non-zero
 * fields, so a parameter that was never stored reads back as 0 through GetParam. GetParam reads
 * positions from CartItemDictionary, which InitializeCartItem builds from the list and must
 * rebuild after the list grows. HasParam and AddIncomingParam scan the list directly instead.
 * MergeWithIncomingCartItem adds another item's parameters into this one, summing parameters with
 * the same name and appending new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class CartItem
{
	/// <summary>
	/// Copied from CartElement.Name by the converting constructor.
	/// </summary>
	public string name;
	/// <summary>
	/// Neither constructor here assigns id or additionalIds, so they stay null unless something
	/// else sets them.
	/// </summary>
	public string id;
	public string[] additionalIds;
	/// <summary>
	/// Ordered list of parameter values. Names should be unique, because InitializeCartItem throws
	/// ArgumentException on a repeated name and the name scans only ever find the first match.
	/// </summary>
	public List<CartItemParam> cartItemParamList;
	/// <summary>
	/// Name-to-index cache over cartItemParamList, null until InitializeCartItem runs. Unity's
	/// built-in serialization does not store Dictionary fields, so a deserialized item needs
	/// InitializeCartItem again before GetParam.
	/// </summary>
	public Dictionary<string, int> CartItemDictionary;


	//Empty Constructor For The Serializing
	public  CartItem()
	{
	}

	/// <summary>
	/// Turns each non-zero CartElement field into a named parameter, in the fixed order below. A
	/// zero field is skipped rather than stored, so GetParam still returns 0 for it but HasParam
	/// reports false. Example: state 0 and price 150 give a list holding only ("Price", 150). The
	/// cache is not built here, so call InitializeCartItem before GetParam.
	/// </summary>
	public CartItem(CartElement cartElement){
		name = cartElement.Name;
		cartItemParamList = new List<CartItemParam> ();
		// Every value passes through AddParam's float parameter, so each one is stored as a float
		// whatever the field's own type.
		if (cartElement.state != 0) {
			AddParam ("State", cartElement.state);
		}
		if (cartElement.price != 0) {
			AddParam ("Price", cartElement.price);
		}
		if (cartElement.typeOfElement != 0) {
			AddParam ("TypeOfElement", cartElement.typeOfElement);
		}
		if (cartElement.expNeededToBecomeAvailable != 0) {
			AddParam ("ExpNeededToBecomeAvailable", cartElement.expNeededToBecomeAvailable);

		}
		// The stored key is spelled differently from the source field. Lookups compare names
		// exactly and case-sensitively, so callers must use the key string.
		if (cartElement.achievmentNumber != 0) {
			AddParam ("AchievementNumber", cartElement.achievmentNumber);
		}
		if (cartElement.maxAchievmentScore != 0) {
			AddParam ("MaxAchievementScore", cartElement.maxAchievmentScore);
		}
		if (cartElement.HopInTime != 0) {
			AddParam ("HopInTime", cartElement.HopInTime);
		}
		if (cartElement.JumpTime != 0) {
			AddParam ("JumpTime", cartElement.JumpTime);
		}
		if (cartElement.typeOfHopInCurve != 0) {
			AddParam ("TypeOfHopInCurve", cartElement.typeOfHopInCurve);
		}
		if (cartElement.typeOfJumpCurve != 0) {
			AddParam ("TypeOfJumpCurve", cartElement.typeOfJumpCurve);
		}
		if (cartElement.bonusToRunningDistance != 0) {
			AddParam ("BonusToRunningDistance", cartElement.bonusToRunningDistance);
		}
		if (cartElement.bonusToRunningSpeedBoost != 0) {
			AddParam ("BonusToRunningSpeedBoost", cartElement.bonusToRunningSpeedBoost);
		}
		if (cartElement.bonusToRunningSpeedConstant != 0) {
			AddParam ("BonusToRunningSpeedConstant", cartElement.bonusToRunningSpeedConstant);
		}
		if (cartElement.bonusToRunningSpeedIn != 0) {
			AddParam ("BonusToRunningSpeedIn", cartElement.bonusToRunningSpeedIn);
		}
		if (cartElement.bonusToJumpOut != 0) {
			AddParam ("BonusToJumpOut", cartElement.bonusToJumpOut);
		}
		if (cartElement.bonusToPhysicsWeightGlobal != 0) {
			AddParam ("BonusToPhysicsWeightGlobal", cartElement.bonusToPhysicsWeightGlobal);
		}
		if (cartElement.bonusToPhysicsWeightAtRunning != 0) {
			AddParam ("BonusToPhysicsWeightAtRunning", cartElement.bonusToPhysicsWeightAtRunning);
		}
		if (cartElement.bonusToPhysicsWeightAtHopIn != 0) {
			AddParam ("BonusToPhysicsWeightAtHopIn", cartElement.bonusToPhysicsWeightAtHopIn);
		}
		if (cartElement.bonusToPhysicsWeightAtJumpOut != 0) {
			AddParam ("BonusToPhysicsWeightAtJumpOut", cartElement.bonusToPhysicsWeightAtJumpOut);
		}
		if (cartElement.bonusToPhysicsWeightAtLanded != 0) {
			AddParam ("BonusToPhysicsWeightAtLanded", cartElement.bonusToPhysicsWeightAtLanded);
		}
		if (cartElement.bonusToPhysicsWeightAtFail != 0) {
			AddParam ("BonusToPhysicsWeightAtFail", cartElement.bonusToPhysicsWeightAtFail);
		}
		if (cartElement.bonusToPhysicsGravityGlobal != 0) {
			AddParam ("BonusToPhysicsGravityGlobal", cartElement.bonusToPhysicsGravityGlobal);
		}
		if (cartElement.bonusToPhysicsGravityAtRunning != 0) {
			AddParam ("BonusToPhysicsGravityAtRunning", cartElement.bonusToPhysicsGravityAtRunning);
		}
		if (cartElement.bonusToPhysicsGravityAtHopIn != 0) {
			AddParam ("BonusToPhysicsGravityAtHopIn", cartElement.bonusToPhysicsGravityAtHopIn);
		}
		if (cartElement.bonusToPhysicsGravityAtJumpOut != 0) {
			AddParam ("BonusToPhysicsGravityAtJumpOut", cartElement.bonusToPhysicsGravityAtJumpOut);
		}
		if (cartElement.bonusToPhysicsGravityAtLanded != 0) {
			AddParam ("BonusToPhysicsGravityAtLanded", cartElement.bonusToPhysicsGravityAtLanded);
		}
		if (cartElement.bonusToPhysicsGravityAtFail != 0) {
			AddParam ("BonusToPhysicsGravityAtFail", cartElement.bonusToPhysicsGravityAtFail);
		}
		if (cartElement.bonusToPhysicsDragGlobal != 0) {
			AddParam ("BonusToPhysicsDragGlobal", cartElement.bonusToPhysicsDragGlobal);
		}
		if (cartElement.bonusToPhysicsDragAtRunning != 0) {
			AddParam ("BonusToPhysicsDragAtRunning", cartElement.bonusToPhysicsDragAtRunning);
		}
		if (cartElement.bonusToPhysicsDragAtHopIn != 0) {
			AddParam ("BonusToPhysicsDragAtHopIn", cartElement.bonusToPhysicsDragAtHopIn);
		}
		if (cartElement.bonusToPhysicsDragAtJumpOut != 0) {
			AddParam ("BonusToPhysicsDragAtJumpOut", cartElement.bonusToPhysicsDragAtJumpOut);
		}
		if (cartElement.bonusToPhysicsDragAtLanded != 0) {
			AddParam ("BonusToPhysicsDragAtLanded", cartElement.bonusToPhysicsDragAtLanded);
		}
		if (cartElement.bonusToPhysicsDragAtFail != 0) {
			AddParam ("BonusToPhysicsDragAtFail", cartElement.bonusToPhysicsDragAtFail);
		}
		if (cartElement.bonusToDragSlowdownAtLanding != 0) {
			AddParam ("BonusToDragSlowdownAtLanding", cartElement.bonusToDragSlowdownAtLanding);
		}
		if (cartElement.bonusToTurningDragSlowdownAtLanding != 0) {
			AddParam ("BonusToTurningDragSlowdownAtLanding", cartElement.bonusToTurningDragSlowdownAtLanding);
		}
		if (cartElement.typeOfLandingSlowdownCurve != 0) {
			AddParam ("TypeOfLandingSlowdownCurve", cartElement.typeOfLandingSlowdownCurve);
		}
		if (cartElement.bonusToTurningDrag != 0) {
			AddParam ("BonusToTurningDrag", cartElement.bonusToTurningDrag);
		}
		if (cartElement.bonusToTurningSpeedGlobal != 0) {
			AddParam ("BonusToTurningSpeedGlobal", cartElement.bonusToTurningSpeedGlobal);
		}
		if (cartElement.bonusToFuelAmount != 0) {
			AddParam ("BonusToFuelAmount", cartElement.bonusToFuelAmount);
		}
		if (cartElement.bonusToFuelBurnOut != 0) {
			AddParam ("BonusToFuelBurnOut", cartElement.bonusToFuelBurnOut);
		}
		if (cartElement.bonusToRocketAcceleration != 0) {
			AddParam ("BonusToRocketAcceleration", cartElement.bonusToRocketAcceleration);
		}
		if (cartElement.typeOfRocketAccelerationCurve != 0) {
			AddParam ("TypeOfRocketAccelerationCurve", cartElement.typeOfRocketAccelerationCurve);
		}
		if (cartElement.bonusToDynamicFriction != 0) {
			AddParam ("BonusToDynamicFriction", cartElement.bonusToDynamicFriction);
		}
		if (cartElement.bonusToStaticFriction != 0) {
			AddParam ("BonusToStaticFriction", cartElement.bonusToStaticFriction);
		}
		if (cartElement.bonusToBounce != 0) {
			AddParam ("BonusToBounce", cartElement.bonusToBounce);
		}
		if (cartElement.bonusToHopInMultiplier != 0) {
			AddParam ("BonusToHopInMultiplier", cartElement.bonusToHopInMultiplier);
		}
		// This key keeps the field's spelling, so callers must look it up exactly as written here.
		if (cartElement.bonusToJumpOutMultipler != 0) {
			AddParam ("BonusToJumpOutMultipler", cartElement.bonusToJumpOutMultipler);
		}
		if (cartElement.accelerationAfterHopIn != 0) {
			AddParam ("AccelerationAfterHopIn", cartElement.accelerationAfterHopIn);
		}
		if (cartElement.health != 0) {
			AddParam ("Health", cartElement.health);
		}
		if (cartElement.bonusX03 != 0) {
			AddParam ("BonusX03", cartElement.bonusX03);
		}
		if (cartElement.bonusX04 != 0) {
			AddParam ("BonusX04", cartElement.bonusX04);
		}
		if (cartElement.hopInTimeMultiplier != 0) {
			AddParam ("HopInTimeMultiplier", cartElement.hopInTimeMultiplier);
		}
		if (cartElement.jumpOutTimeMultiplier != 0) {
			AddParam ("JumpOutTimeMultiplier", cartElement.jumpOutTimeMultiplier);
		}
		if (cartElement.rideEndTime != 0) {
			AddParam ("RideEndTime", cartElement.rideEndTime);
		}
		if (cartElement.rocketThrustMultiplier != 0) {
			AddParam ("RocketThrustMultiplier", cartElement.rocketThrustMultiplier);
		}
		if (cartElement.touchdownDragTimer != 0) {
			AddParam ("TouchdownDragTimer", cartElement.touchdownDragTimer);
		}
		if (cartElement.angularTouchdownSlowdown != 0) {
			AddParam ("AngularTouchdownSlowdown", cartElement.angularTouchdownSlowdown);
		}
		if (cartElement.angularTouchdownSlowdownSpeed != 0) {
			AddParam ("AngularTouchdownSlowdownSpeed", cartElement.angularTouchdownSlowdownSpeed);
		}
		if (cartElement.atmosphereBonus != 0) {
			AddParam ("AtmosphereBonus", cartElement.atmosphereBonus);
		}
		if (cartElement.atmosphereHeight != 0) {
			AddParam ("AtmosphereHeight", cartElement.atmosphereHeight);
		}
		if (cartElement.stratosphereHeight != 0) {
			AddParam ("StratosphereHeight", cartElement.stratosphereHeight);
		}
		if (cartElement.atmosphereDragBonus != 0) {
			AddParam ("AtmosphereDragBonus", cartElement.atmosphereDragBonus);
		}
		if (cartElement.frictionTreshold != 0) {
			AddParam ("FrictionTreshold", cartElement.frictionTreshold);
		}
		if (cartElement.frictionForce != 0) {
			AddParam ("FrictionForce", cartElement.frictionForce);
		}
		if (cartElement.rocketBonusMultiplier != 0) {
			AddParam ("RocketBonusMultiplier", cartElement.rocketBonusMultiplier);
		}
		if (cartElement.criticalTheshold != 0) {
			AddParam ("CriticalTheshold", cartElement.criticalTheshold);
		}
		if (cartElement.criticalBonus != 0) {
			AddParam ("CriticalBonus", cartElement.criticalBonus);
		}
		if (cartElement.bootSwipeMax != 0) {
			AddParam ("BootSwipeMax", cartElement.bootSwipeMax);
		}
		if (cartElement.bootSwipeBonus != 0) {
			AddParam ("BootSwipeBonus", cartElement.bootSwipeBonus);
		}
		if (cartElement.wingTime != 0) {
			AddParam ("WingTime", cartElement.wingTime);
		}
		if (cartElement.wingPower != 0) {
			AddParam ("WingPower", cartElement.wingPower);
		}
		if (cartElement.tankFuel != 0) {
			AddParam ("TankFuel", cartElement.tankFuel);
		}
		if (cartElement.tankFuelBurnout != 0) {
			AddParam ("TankFuelBurnout", cartElement.tankFuelBurnout);
		}
		if (cartElement.tankFuelPower != 0) {
			AddParam ("TankFuelPower", cartElement.tankFuelPower);
		}
		if (cartElement.endOfRideTimer != 0) {
			AddParam ("EndOfRideTimer", cartElement.endOfRideTimer);
		}
		if (cartElement.hoopForwardBoost != 0) {
			AddParam ("HoopForwardBoost", cartElement.hoopForwardBoost);
		}
		if (cartElement.soundNumberRocket != 0) {
			AddParam ("SoundNumberRocket", cartElement.soundNumberRocket);
		}
		if (cartElement.soundNumberCart != 0) {
			AddParam ("SoundNumberCart", cartElement.soundNumberCart);
		}
		if (cartElement.soundNumberWheels != 0) {
			AddParam ("SoundNumberWheels", cartElement.soundNumberWheels);
		}
		if (cartElement.upForce != 0) {
			AddParam ("UpForce", cartElement.upForce);
		}
		// The two components of wigforceMinMax become separate parameters, each tested on its own,
		// so an item can carry only the X entry or only the Y entry.
		if (cartElement.wigforceMinMax.x != 0) {
			AddParam ("WigforceMinMaxX", cartElement.wigforceMinMax.x);
		}
		if (cartElement.wigforceMinMax.y != 0) {
			AddParam ("WigforceMinMaxY", cartElement.wigforceMinMax.y);	
		}
		if (cartElement.rampStartChunk != 0) {
			AddParam ("RampStartChunk", cartElement.rampStartChunk);	
		}
	}

	public void CheckIfCartItemContainsParam(){
		
	}

	/// <summary>
	/// Rebuilds the cache from scratch, mapping each name to its list position: [Price, Health]
	/// gives {Price: 0, Health: 1}. Call it after the constructor and after anything that appends
	/// (AddParam, or AddIncomingParam and MergeWithIncomingCartItem with a new name), or GetParam
	/// works from stale positions. It throws if the list is null or two entries share a name.
	/// </summary>
	public void InitializeCartItem()
	{
		CartItemDictionary = new Dictionary<string, int>();
		for (int i = 0; i < this.cartItemParamList.Count; i++)
		{
			CartItemDictionary.Add (this.cartItemParamList [i].name, i);
		}
	}

	/// <summary>
	/// Checks presence with a list scan, then reads the position from the cache. If the name is in
	/// the list but missing from a stale cache, TryGetValue leaves paramIndex at 0 and the first
	/// parameter's value is returned. A null cache throws. A name not in the list returns 0, the
	/// same as a parameter whose value is 0.
	/// </summary>
	public float GetParam(string nameOfParam){
		if (HasParam (nameOfParam)) {
			int paramIndex;
			CartItemDictionary.TryGetValue (nameOfParam, out paramIndex);
			return cartItemParamList[paramIndex].value;
		}
		return 0;
	}

	/// <summary>
	/// Sums into the first parameter with the same name, so Price 100 plus an incoming Price 50
	/// leaves Price 150. An unknown name is appended as a new CartItemParam rather than the
	/// caller's object. Appending leaves the new name out of CartItemDictionary.
	/// </summary>
	public void AddIncomingParam(CartItemParam param){
		
		if (HasParam (param.name)) {
			cartItemParamList.FirstOrDefault (p => p.name == param.name).value += param.value;		
		} else {
			cartItemParamList.Add (new CartItemParam (param.name, param.value));
		}
	}

	/// <summary>
	/// A linear scan that stops at the first match and ignores the cache. It therefore sees
	/// appended parameters even before InitializeCartItem is rerun.
	/// </summary>
	public bool HasParam(string nameOfParam){
		var result = cartItemParamList.FirstOrDefault(p => p.name == nameOfParam);
		if (result == null) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Applies AddIncomingParam to each incoming parameter in order, so names repeated in the
	/// incoming list are all summed into one entry here. The incoming item's cache is never read.
	/// </summary>
	public void MergeWithIncomingCartItem(CartItem incomingCartItem){
		for (int i = 0; i < incomingCartItem.cartItemParamList.Count; i++) {
			AddIncomingParam (incomingCartItem.cartItemParamList [i]);
		}
	}

	/// <summary>
	/// Appends without checking for an existing name and without touching the cache. A second call
	/// with the same name makes InitializeCartItem throw.
	/// </summary>
	public void AddParam(string paramName, float value){
		cartItemParamList.Add (new CartItemParam (paramName, value));
	}
		

}

// The game's enums: values in the order the code indexes them (build indices, inspector arrays, text ids)

//##################################
// Scenes: value = build index, name = scene name (_sceneToLoad.ToString())
public enum _eScenes { FirstLoads, Intro, MainMenu, MapCenter, MapNorthwest, PoliceStation, MiniMarket, PlayerHouse, Factory, MapEast, MapCenter_PubInside, MapCenter_GasPubInside, MapNorth, MapNortheast, MapSouth, MapWest }

// index into GameManager._mapControlDatas (quick test ids: 1 mapCenter, 6 mapEast, 9 factory, 10 house, 13 gas pub, 16 pub, 17 minimarket, 22 mapNorthwest)
public enum _eSpawnPlayerPlace
{
	/// <summary>
	/// Values are positional, five names per line: this line is 0 to 4, and each later line starts
	/// 5 higher, so none is 30. Inserting a name shifts every later value and every array indexed
	/// by them.
	/// </summary>
	playerIntroScene, policeStationOutside, policeStationInside, playersHouseOutside, mapCenter_hospitalOutside,
	mapCenter_fromEast, mapEast_fromCenter, mapEast_fromNortheast, mapCenter_fromNorth, mapNorth_factoryIndustry,
	/// <summary>
	/// Values 10 to 14.
	/// </summary>
	playerInsideHouse, mapNorth_fromCenter, mapNorth_fromNortheast, mapCenter_gasStation, mapNorth_fromNorthwest,
	mapNortheast_fromEast, mapCenter_pub, mapCenter_miniMarket, mapNortheast_fromNorth, mapCenter_fromWest,
	mapNorthwest_fromNorth, mapNorthwest_fromWest, mapNorthwest_suburbanCenter, mapNorthwest_gasStation, mapCenter_fromSouth,
	/// <summary>
	/// Values 25 to 29.
	/// </summary>
	mapSouth_fromCenter, mapWest_fromCenter, mapWest_fromNorthwest, playersMotherHouse, playersGrandparentsHouse,
	none
}

// index of _taxiDestinySpawns
public enum _eCityDestinys { home, policeStation, hospital, miniMarketCenter, cityFactory, mothersHouse, suburbanCenter, gasStationNorthwest, gasStationCenter, grandparentsHouse, pubCenter, none }
/// <summary>
/// PlayerController.OnTriggerEnter treats a mapChange trigger the same as the mission marker.
/// </summary>
public enum _eInteractionType { mapChange, door, policeStation, gasStation, mechanic, foodCart, hospital, customizeVehicle, bed, wardrobe, computer }

//##################################
// Game state
public enum _eGameState { notStarted, starting, readyToStart, playing, paused, pausedMsg, cutScene, changingScene, changingDutyMode, sleeping, houseInteracting, retiring, lose }
public enum _eGameMode { normal, realistic }
/// <summary>
/// onDuty is the only mode in which PlayerController reads keys 4, 5 and 6 for traffic mode, the
/// submachine gun and the taser.
/// </summary>
public enum _eDutyMode { offDuty, onDuty, storyMode }
public enum _eCameraType { undefined, freeCam, cutScene, playerMode, carMode }

// _textsList[20 + (int)period]; by hour: 0-3, 3-6, ... 21-24
public enum _eDayTime { midNight, lateNight, dawn, morning, midDay, afternoon, evening, night }
// index of the HUD _weatherTypes textures
public enum _eDayWeather { clear, rain, storm }

public enum _eCityEvents { none, cityBirthday, christmas, musicShow, sportsEvent, religiousEvent, newYear, birthdayBrothers, birthdayMother, birthdayGrandMother, brithdayGrandFather, partyBrothers, partyFriends, partyMother, partyGrandparents }
// index of TextsManager._emailsList
public enum _eEmailRegistry { none, welcome, mother, grandparents, friends }

//##################################
// Player
// _textsList[109 + rank]
public enum _ePlayerRanks { PoliceOfficer = 1, SeniorTrooper = 5 }
// index of UserData._statistics (12)
public enum _ePlayerStats { shotsFired, drugDealersArrested, missionsCompleted, missionsFailed, hoursPlayed, vehiclesStoped, breathalyzesUsed, ticketsApplied, criminalsKilled, criminalsArrested, innocentKilled, innocentArrested }
// index of _prefabsPlayerController; _npcDetails[50 + gender]
public enum _eGender { male, female }
/// <summary>
/// noAction stops all attacks and reloads; melee never uses ammo or makes a hit effect; aiming is
/// only possible with gun, subMachineGun and taser, and the taser never triggers the
/// aim-at-innocent penalty.
/// </summary>
public enum _eCharacterAction { noAction, melee, gun, subMachineGun, shotgun, taser }
/// <summary>
/// crouch halves the walk speed, and running is only possible while standing.
/// </summary>
public enum _eCharacterStance { stand, crouch }
// index of _userData._houseObjsSaved (13)
public enum _eHouseObjs { shower = 0, sofas = 7, tv = 8 }
// index of _trafficItemsPrefab
public enum _eTrafficItem { trafficCone, trafficRadar }
// index of _playerMenuIcons
public enum _eGameMenuIcon
{
	/// <summary>
	/// Six names per line: this line is 0 to 5, and the lines after start at 6, 12, 18, 24 and 30.
	/// </summary>
	buttonPlay, backButton, fuel, fixVehicle, buyFood, heal,
	buttonHelp, buttonGraphics, npcChat_releaseArrested, npcChat_checkId, npcChat_askQuestions, npcChat_frisk,
	npcChat_breathalyzer, npcChat_arrest, npcChat_backToVehicle, freeToGo, checkVehicle, ticketVehicle,
	enterVehiclePolice, putCriminalInVehicle, getCriminalOutOfVehicle, getTrafficCone, getSpeedRadar, door,
	messages, confirmButton, playerMobilePhone_contacts, playerMobilePhone_services, playerMobilePhone_calendar, callParents,
	callBrotherOrSister, callTaxi, callTow, callPolice, callAmbulance, npcChat_talking,
	/// <summary>
	/// Values 36 to 39, forty icons in all, so _playerMenuIcons needs at least forty entries.
	/// </summary>
	kickDoor, wheel, siren, spray
}

//##################################
// Missions
// passives index MissionManager._missionsPassives; all index _missionTexts_titles/_descriptions and AudioManager._radioVoices
public enum _eMissionID
{
	/// <summary>
	/// The five passives come first (0 to 4) so they can index MissionManager._missionsPassives
	/// directly.
	/// </summary>
	passiveTickets, passiveBreathalyzers, passiveSpeedCheck, passiveRoadCheck, passiveRoadBlock,
	/// <summary>
	/// Values 5 to 10.
	/// </summary>
	directDrunk, directThief, directVandalism, directAssault, directInjuredPerson, directAccessory,
	/// <summary>
	/// Values 11 to 16.
	/// </summary>
	directBurglary, directRobbery, directDrugPossession, directDrugTrafficking, directKidnapping, directMurder,
	/// <summary>
	/// directTicketVehicles is 17 and none is 18.
	/// </summary>
	directTicketVehicles, none
}
/// <summary>
/// MissionBehavior._PrepareMission creates a cast of npcs only for direct missions.
/// </summary>
public enum _eMissionType { direct, passive }
public enum _eMissionClueType { }
// index of ReportData._reportsTypes (18); labels _textsList[400 + i]
public enum _eReportDataType
{
	/// <summary>
	/// Bad actions fill 0 to 10 and good actions 11 to 17; this line is 0 to 4.
	/// </summary>
	_badActions_gunAimToInnocent, _badActions_arrestInnocent, _badActions_shotToInnocents, _badActions_killedInnocent, _badActions_policeAbuse,
	_badActions_letDrunkDriverGoAway, _badActions_letCriminalGoAway, _badActions_abandonedInjuredPerson, _badActions_breakBuildingDoor,
	/// <summary>
	/// towOwnVehicle is 9 and revives is 10; foundIllegalObj at 11 starts the good actions.
	/// </summary>
	_badActions_towOwnVehicle, _badActions_revives, _goodActions_foundIllegalObj, _goodActions_arrestCriminal, _goodActions_vehicleChecked,
	/// <summary>
	/// Values 14 to 17, so the label for collectedEvidence is _textsList[417].
	/// </summary>
	_goodActions_rescuedPeople, _goodActions_vehiclesTowed, _goodActions_ticketForVehicle, _goodActions_collectedEvidence
}

//##################################
// Npcs
public enum _eNpcType { pedestrian, vehicle }
/// <summary>
/// willShoot and willNotCooperate both mark an npc as not innocent in
/// PlayerController._Npc_IsInnocent.
/// </summary>
public enum _eNpcAction { none, isJustStanding, onTheLoose, isRobbingSomeone, runningAwayFromVictim, isBeenRobbed, hasFear, startToCooperate, willNotCooperate, willShoot, arrested, isIncapacitaded, isDead }
// text id: TextsManager._npcDetails[(int)detail] (< 30), set in the inspector
public enum _eNpcDetails { young, adult, old, tShirt, shirt, jacket, coat, jeans, pants, shorts, skirt, sneakers, shoes, boots }
// _npcDetails[30 + colour]; 1..5 the vehicle colours, sirens 1/6/2
public enum _eColors { black, red, white, silver, yellow, green, blue, gray, purple, pink, orange, brown, beige }
// index of NpcController._itemsGraphics / PlayerCharGraphics._graphicsItems
public enum _eItems { cigarette, mobilePhone, umbrella, gunCriminal, handBag, none }
// index of _fxHitTypes and AudioManager._footStepsSoundFx
public enum _eHitType { cotton, dirt, flesh, glass, leavesBalance, metal, sand, stone, tire }

//##################################
// Vehicles
// index of _prefabsPoliceVehicles
public enum _eVehiclePoliceType { police0_crowBased, police1_chargerBased, police2_suv, police3_unmarked, copaSedan, none }
// index of _prefabsCivilianVehicles
public enum _eVehicleCivilianType { civilian1_normalSedan = 1, none }
public enum _eSideToGo { none, front, left, right }

//##################################
// Audio
// AudioManager generic sounds (one list): 0 doorOpen, 2 message, 6 knockDoor, 7 kickDoor, 9 rankUp, 10 phoneDial, 11 phoneRinging, 12 warning, 13 purchaseSuccess, 14 missionMusic1, 15 lose
public enum _eGenericSoundList { warning = 12, purchaseSuccess = 13 }
/// <summary>
/// The explicit value is the sound's place in the generic list, 0 for doorOpen.
/// </summary>
public enum _eAudioGeneric { doorOpen = 0 }
/// <summary>
/// 14 is missionMusic1 in the same generic list.
/// </summary>
public enum _eSounds { sfx_missionMusic1 = 14 }
// index of AudioManager._attackSounds
public enum _eAttackSounds { meleeAttack, shootGun }
// index of AudioManager._ambienceSounds_DAY/_NIGHT, set in the inspector
public enum _eSoundAmbience { city }
/// <summary>
/// Indexes PlayerController._voices through _Audio_Voice, so that array needs at least four clips.
/// </summary>
public enum _eVoiceType { policeToRadio_central, policeToRadio_centralCopyThatEtaDrivingTime, centralWeNeedAnAmbulance, easy_comeOutOfTheCar }

//##################################
// Hud messages: value = text id in TextsManager._textsList
public enum _eHudHelpMsgs
{
	/// <summary>
	/// Counting starts at 500 and runs on with four names per line: this line is 500 to 503, the
	/// next 504 to 507, and so on.
	/// </summary>
	allVehiclesNearByWereTowed = 500, aPoliceVanWillTransportTheCriminal, beSureWhyYouAreShooting, callAnAmbulance,
	cannotDoThisRightNow, DEBUGMODECHANGED, evidence, foundProblemsOnVehicle,
	goingOutToHaveAGoodTime, goodWorkOneLessOnStreets, itemPlaced, missionComplete,
	missionCompleteWithInjuries, missionFailed, noAnswerBetterTryAgainLater, notAvailableYet,
	nothingIsWrongHere, oneOrMoreCriminalsEscaped, personIsVeryDrunkAndActsAbusively, personTriedToRunAway,
	theAmbulanceRescuedAllInjuredPersonNearBy, thereAreMissionsCanceled, thereIsNooneNearByToRescue, thereIsNooneToSendToJail,
	thereIsNoProblemWithVehicle, thereIsNoVehicleToTown, thisIsAbuseOfAuthority, thisPersonHasHighAlcoholInBlood,
	tryingContact, vehicleHasBrokenLights, vehicleHasIllegalPlate, vehicleHasLicenseExpired,
	/// <summary>
	/// Values 532 to 535.
	/// </summary>
	vehicleHasNoBreakLights, vehicleWasInHighSpeed, warrantReady, youAbandonedSomeoneInjured,
	youAlreadyDidThisAndFoundNothing, youAlreadyDidThisArrestThisPerson, youAreHungry, youAreNowHealed,
	youAreNowRetired, youArrestedAnInnocentPerson, youBoughtNewVehicle, youCannotAimGunWithoutReason,
	youCanNowEndYourShift, youDontHaveEnoughMoney, youFoundIllegalObj_drugs, youFoundIllegalObj_gun,
	youFoundIllegalObj_whiteWeapon, youFoundNothingItsClean, youFoundStolenGoods, youHaveANewRank,
	youHaveNewMission, youHaveSpentTooMuchTimeRestingOffDuty, youLetCriminalGoAway, youLetSomeoneConsideredDrunkToDrive,
	youLostYourCharacter, youMadeCorrectTicket, youMadeIncorrectTicket, youNeedAWarrantForThis,
	youNeedSofa, youNeedToEscortThePersonFirst, youNeedToTransportTheCriminalFirst, youReachedMaxCapacity,
	/// <summary>
	/// Values 564 to 567, the last text id used here; an insertion above shifts every later id.
	/// </summary>
	youReceivedPayment, youReplenishedYouStressLevel, yourScoreIsUnacceptableAndYouAreFired, youShouldBeMoreCareful
}

//##################################
public enum ConvertTimeType { hms, ms }

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class MissionCtrl : MonoInstance<MissionCtrl>
{
    #region permanent
    private IEnumerator FindAnimal(MissionFindGoodsOriData findAnimalOriData, ScenePosType scenePosType)
    {
        #region animal
        AnimalOriData targetAnimalData = AnimalLoader.GetAnimalOriData(findAnimalOriData.goods_ID);
        GameObject gameObject = null;

		GameObject animalGO = new GameObject ();
		Player animalComponent = null;
		string animalConfig = string.Empty;

		if(ModelTypeConvert.ConvertAnimal2ModelBoneType(targetAnimalData.animalType) == ModelBonesType.Cowboy)
		{
			gameObject = null;
			animalConfig = CharacterGenerate.GetCommonCharacterConfig(targetAnimalData.animalType);
			yield return StartCoroutine(GenerateGameObject(ModelBonesType.Cowboy,targetAnimalData.animalType, animalConfig));
		}
		else
		{
			yield break;
		}

        animalGO = new GameObject();
		animalGO.name = "Cowboy";
		gameObject = gameCtrl.m_pCharacterGenerate.GetCommonCharacter(animalConfig, targetAnimalData.animalType);

        gameObject.transform.parent = animalGO.transform;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localRotation = Quaternion.identity;
        

        animalComponent = AddAnimalComponent(animalGO, gameObject, targetAnimalData, scenePosType);
        animalComponent.headBoxCollider.isTrigger = false;
        animalComponent.bodyBoxCollider.isTrigger = false;

		Vector3 offsetDir = MathfVec.TurnVec3WithAngle (GameCtrl.GetInstance ().myPlayer.Heading (), 90, RotatePlane.Y);
		Vector3 generatePoint = GameCtrl.GetInstance ().m_pCtrlPlayer.GetPosition () + offsetDir * 1;
		MathfVec.SampleNavMesh (ref generatePoint, GameCtrl.NavMeshAllMask);
		animalComponent.SetNavMesEnable (false);
		animalComponent.SetPosition (generatePoint);
		animalComponent.SetNavMesEnable (true);
        


		Transform[] transforms = animalGO.transform.GetComponentsInChildren<Transform> ();
		for (int i = 0; i < transforms.Length; i++) {
			transforms[i].gameObject.layer = GameCtrl.DefaultLayer;
		}

		animalComponent.PlayIdle();
		MessageDispatcher.Instance.DispatchMsg(-1, animalComponent.m_player.ID(), FSMMessageType.FollowPlayerToDest);
		GameCtrl.GetInstance ().m_MissionEntity.SetTargetPlayer (animalComponent);
        gameCtrl.m_pEnemyFactory.RegisterPlayerBase(animalComponent.m_player);

        #endregion
    }

    private IEnumerator FindAnimals(List<ModelBonesType> modelTypes, List<int> modelIDs, ScenePosType posType, bool isMission)
    {
		int maxEnemyNum = GameSystemSetting.GetMaxEnemyNumer();
		for (int i = 0; i < modelTypes.Count && i < maxEnemyNum; i++)
		{
			switch (modelTypes[i])
			{
			#region NPC
			case ModelBonesType.NPC:
                {
					EnemyNpcOriData npcData = EnemyNpcLoader.GetNPCenemyOriData (modelIDs [i]);
					GameObject gameObject = null;
					Player npc = null;
					string npcConfig = string.Empty;

					npcConfig = CharacterGenerate.GetCommonCharacterConfig (npcData.animalType);
					if (gameCtrl.m_pEnermyGC.GameObjectHas (npcConfig)) {
						gameObject = gameCtrl.m_pEnermyGC.GameObjectGet (npcConfig);
						yield return StartCoroutine (AddEnemyComponent (gameObject, ModelBonesType.NPC, npcData.animalType, modelIDs [i], posType, isMission));
					} else {
						yield return StartCoroutine (GenerateGameObject (ModelBonesType.NPC, npcData.animalType, npcConfig));

						//generate enemy obj and component
						gameObject = gameCtrl.m_pCharacterGenerate.GetCommonCharacter (npcConfig, npcData.animalType);
						#region component Add
						yield return StartCoroutine (AddEnemyComponent (gameObject, ModelBonesType.NPC, npcData.animalType, modelIDs [i], posType, isMission));
						#endregion
					}

					if (npcData.horse_ID >= 0) {
						AnimalOriData horseData = AnimalLoader.GetAnimalOriData (npcData.horse_ID);
						yield return StartCoroutine (GenerateGameObject (ModelBonesType.Horse, horseData.animalType, string.Empty));
						string horseConfig = CharacterGenerate.GetHorseConfig (horseData.animalType);
						GameObject horse = gameCtrl.m_pCharacterGenerate.GetHorseGO (horseConfig);
						GameObject horseGO = new GameObject();
						horseGO.name = "Horse";
						horse.transform.parent = horseGO.transform;
						horse.transform.localPosition = Vector3.zero;
						horse.transform.localRotation = Quaternion.identity;
						
						Player horseComponent = AddAnimalComponent(horseGO, horse, horseData, posType);
						horseComponent.headBoxCollider.isTrigger = false;
						horseComponent.bodyBoxCollider.isTrigger = false;

                        gameCtrl.m_pEnemyFactory.RegisterPlayerBase(horseComponent.m_player);

						Player person = gameObject.GetComponent<Player> ();

						horseGO.transform.position = person.GetPosition();
						horseGO.transform.rotation = person.GetRotation();
						person.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle, null);
						horseComponent.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle, null);
						if(person.navMeshAgent != null)
						{
							person.navMeshAgent.enabled = false;
						}
						person.transform.parent = horseComponent.HumanHangParent;
						person.transform.localPosition = Vector3.zero;
						person.transform.localRotation = Quaternion.identity;

						person.animationCtrl.StopAnimationLayer1();
						person.animationCtrl.PlayAnimation(1f, 0f, AnimationType.horseRideIdle01, true);
						horseComponent.animationCtrl.StopAnimationLayer1();
						horseComponent.animationCtrl.PlayAnimation(1f, 0f, AnimationType.horseRideIdle01_horse, true);
						person.MountGunToFoot();
						
						
						#region equip horse
						horseComponent.navMeshAgent.enabled = false;
						horseComponent.SetPosition(person.GetPosition());
						horseComponent.navMeshAgent.enabled = true;
						
						horseComponent.SetRotation(person.GetRotation().eulerAngles.y);
						person.m_player.SetMyHorseOrRider(horseComponent);
						horseComponent.m_player.SetMyHorseOrRider(person);
						
						MessageDispatcher.Instance.DispatchMsg(-1, horseComponent.m_player.ID(), FSMMessageType.BeingRide);
						MessageDispatcher.Instance.DispatchMsg(-1, person.m_player.ID(), FSMMessageType.RideAttack);
						#endregion
					}
					else
					{
						#region ShadowObject

						Player person = gameObject.GetComponent<Player> ();
						if (ShadowObject == null) {
							ShadowObject = Resources.Load("Prefabs/Shadow") as GameObject;
						}

						person.Shadow = GameObject.Instantiate(ShadowObject) as GameObject;
						person.Shadow.SetActiveRecursively (true);
						person.Shadow.transform.parent = person.gameObject.transform;
						person.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
						#endregion
					}

					break;
				}
				#endregion
				#region Zombies
			case ModelBonesType.Zombies:
				{
					EnemyZombiesOriData zombiesData = EnemyZombiesLoader.GetZombiesEnemyOriData (modelIDs [i]);
					GameObject gameObject = null;
					string npcConfig = string.Empty;


					npcConfig = CharacterGenerate.GetCommonCharacterConfig (zombiesData.animalType);
					if (gameCtrl.m_pEnermyGC.GameObjectHas (npcConfig)) {
						gameObject = gameCtrl.m_pEnermyGC.GameObjectGet (npcConfig);
						yield return StartCoroutine (AddEnemyComponent (gameObject, ModelBonesType.Zombies, zombiesData.animalType, modelIDs [i], posType, isMission));
					} else {
						yield return StartCoroutine (GenerateGameObject (ModelBonesType.Zombies, zombiesData.animalType, npcConfig));

						//generate enemy obj and component
						gameObject = gameCtrl.m_pCharacterGenerate.GetCommonCharacter (npcConfig, zombiesData.animalType);

						yield return StartCoroutine (AddEnemyComponent (gameObject, ModelBonesType.Zombies, zombiesData.animalType, modelIDs [i], posType, isMission));
					}

					#region ShadowObject

					Player zombie = gameObject.GetComponent<Player> ();
					if (ShadowObject == null) {
						ShadowObject = Resources.Load("Prefabs/Shadow") as GameObject;
					}
					
					zombie.Shadow = GameObject.Instantiate(ShadowObject) as GameObject;
					zombie.Shadow.SetActiveRecursively (true);
					zombie.Shadow.transform.parent = zombie.gameObject.transform;
					zombie.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
					#endregion
					break;
				}
				#endregion
				#region Ogre
			case ModelBonesType.Ogre: 
				{
					EnemyOgreOriData ogreData = EnemyOgreLoader.GetOgreOriData (modelIDs [i]);
					GameObject gameObject = null;
					string npcConfig = string.Empty;


					npcConfig = CharacterGenerate.GetCommonCharacterConfig (ogreData.animalType);
					if (gameCtrl.m_pEnermyGC.GameObjectHas (npcConfig)) {
						gameObject = gameCtrl.m_pEnermyGC.GameObjectGet (npcConfig);
						yield return StartCoroutine (AddEnemyComponent (gameObject, ModelBonesType.Ogre, ogreData.animalType, modelIDs [i], posType, isMission));
					} else {
						yield return StartCoroutine (GenerateGameObject (ModelBonesType.Ogre, ogreData.animalType, npcConfig));

						//generate enemy obj and component
						gameObject = gameCtrl.m_pCharacterGenerate.GetCommonCharacter (npcConfig, ogreData.animalType);

						yield return StartCoroutine (AddEnemyComponent (gameObject, ModelBonesType.Ogre, ogreData.animalType, modelIDs [i], posType, isMission));
					}

					#region ShadowObject

					Player ogre = gameObject.GetComponent<Player> ();
					if (ShadowObject == null) {
						ShadowObject = Resources.Load("Prefabs/Shadow") as GameObject;
					}

					ogre.Shadow = GameObject.Instantiate(ShadowObject) as GameObject;
					ogre.Shadow.SetActiveRecursively (true);
					ogre.Shadow.transform.parent = ogre.gameObject.transform;
					ogre.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
					#endregion

					break;
				}
				#endregion
				#region OgreBoss
			case ModelBonesType.OgreBoss: 
				{
					EnemyOgreBossOriData ogreBossData = EnemyOgreBossLoader.GetOgreBossOriData (modelIDs [i]);
					GameObject gameObject = null;
					string npcConfig = string.Empty;


					npcConfig = CharacterGenerate.GetCommonCharacterConfig (ogreBossData.animalType);
					if (gameCtrl.m_pEnermyGC.GameObjectHas (npcConfig)) {
						gameObject = gameCtrl.m_pEnermyGC.GameObjectGet (npcConfig);
						yield return StartCoroutine (AddEnemyComponent (gameObject, ModelBonesType.OgreBoss, ogreBossData.animalType, modelIDs [i], posType, isMission));
					} else {
						yield return StartCoroutine (GenerateGameObject (ModelBonesType.OgreBoss, ogreBossData.animalType, npcConfig));

						//generate enemy obj and component
						gameObject = gameCtrl.m_pCharacterGenerate.GetCommonCharacter (npcConfig, ogreBossData.animalType);

						yield return StartCoroutine (AddEnemyComponent (gameObject, ModelBonesType.OgreBoss, ogreBossData.animalType, modelIDs [i], posType, isMission));
					}

					#region ShadowObject

					Player ogreBoss = gameObject.GetComponent<Player> ();
					if (ShadowObject == null) {
						ShadowObject = Resources.Load("Prefabs/Shadow") as GameObject;
					}

					ogreBoss.Shadow = GameObject.Instantiate(ShadowObject) as GameObject;
					ogreBoss.Shadow.SetActiveRecursively (true);
					ogreBoss.Shadow.transform.parent = ogreBoss.gameObject.transform;
					ogreBoss.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
					#endregion

					break;
				}
				#endregion
				#region other animaloid
			case ModelBonesType.Cheetah:
			case ModelBonesType.Bear:
			case ModelBonesType.Wolf:
			case ModelBonesType.Deer:
			case ModelBonesType.Fox:
				{
					AnimalOriData animaloidData = AnimalLoader.GetAnimalOriData(modelIDs[i]);
					GameObject gameObject = null;
					Player npc = null;
					string npcConfig = string.Empty;


					npcConfig = CharacterGenerate.GetCommonCharacterConfig(animaloidData.animalType);
					if (gameCtrl.m_pEnermyGC.GameObjectHas(npcConfig))
					{
						gameObject = gameCtrl.m_pEnermyGC.GameObjectGet(npcConfig);
						yield return StartCoroutine(AddEnemyComponent(gameObject, modelTypes[i], animaloidData.animalType, modelIDs[i], posType, isMission));
					}
					else
					{
						yield return StartCoroutine(GenerateGameObject(modelTypes[i], animaloidData.animalType, npcConfig));

						//generate enemy obj and component
						gameObject = gameCtrl.m_pCharacterGenerate.GetCommonCharacter(npcConfig, animaloidData.animalType);

						yield return StartCoroutine(AddEnemyComponent(gameObject, modelTypes[i], animaloidData.animalType, modelIDs[i], posType, isMission));
					}
	
					npc = gameObject.GetComponent<Player>();
					if (!isMission)
					{
						noneMissionAnimalPlayers.Add(npc);
					}

					#region ShadowObject

					Player animaloid = gameObject.GetComponent<Player>();
					if (ShadowObject == null)
					{
						ShadowObject = Resources.Load("Prefabs/Shadow") as GameObject;
					}

					animaloid.Shadow = GameObject.Instantiate(ShadowObject) as GameObject;
					animaloid.Shadow.SetActiveRecursively(true);
					animaloid.Shadow.transform.parent = animaloid.gameObject.transform;
					animaloid.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
					#endregion

					break;
				}
				#endregion
			}
        }
        
    }
    #endregion

    #region NonPermanentNpc
    private IEnumerator FindNonPermanentNpc(List<ModelBonesType> modelTypes, List<int> modelIDs)
    {
        for (int i = 0; i < modelTypes.Count; i++)
        {
            switch (modelTypes[i])
            {
                #region NPC
                case ModelBonesType.NPC:
                case ModelBonesType.Lady:
                    {
                        NonTaskNpcOriData npcData = NonTaskNpcLoader.GetNPCenemyOriData(modelIDs[i]);
                        GameObject gameObject = null;
                        Player npc = null;
                        string npcConfig = string.Empty;

                        npcConfig = CharacterGenerate.GetCommonCharacterConfig(npcData.animalType);
                        if (gameCtrl.m_pEnermyGC.GameObjectHas(npcConfig))
                        {
                            gameObject = gameCtrl.m_pEnermyGC.GameObjectGet(npcConfig);
                            yield return StartCoroutine(AddNonPermanentNpcComponent(gameObject, modelTypes[i], npcData.animalType, modelIDs[i], ScenePosType.Null));
                        }
                        else
                        {
                            yield return StartCoroutine(GenerateGameObject(modelTypes[i], npcData.animalType, npcConfig));
                            //generate enemy obj and component
                            gameObject = gameCtrl.m_pCharacterGenerate.GetCommonCharacter(npcConfig, npcData.animalType);
                            yield return StartCoroutine(AddNonPermanentNpcComponent(gameObject, modelTypes[i], npcData.animalType, modelIDs[i], ScenePosType.Null));
                        }

                        #region Vehicle
                        if (npcData.horse_ID >= 0)
                        {
                            AnimalOriData horseData = AnimalLoader.GetAnimalOriData(npcData.horse_ID);
                            yield return StartCoroutine(GenerateGameObject(ModelBonesType.Horse, horseData.animalType, string.Empty));
                            string horseConfig = CharacterGenerate.GetHorseConfig(horseData.animalType);
                            GameObject horse = gameCtrl.m_pCharacterGenerate.GetHorseGO(horseConfig);
                            GameObject horseGO = new GameObject();
                            horseGO.name = "Horse";
                            horse.transform.parent = horseGO.transform;
                            horse.transform.localPosition = Vector3.zero;
                            horse.transform.localRotation = Quaternion.identity;

                            Player horseComponent = AddAnimalComponent(horseGO, horse, horseData, ScenePosType.Null);
                            horseComponent.headBoxCollider.isTrigger = false;
                            horseComponent.bodyBoxCollider.isTrigger = false;


                            gameCtrl.m_pEnemyFactory.RegisterPlayerBase(horseComponent.m_player);

                            Player person = gameObject.GetComponent<Player>();

                            horseGO.transform.position = person.GetPosition();
                            horseGO.transform.rotation = person.GetRotation();
                            person.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle, null);
                            horseComponent.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle, null);
                            if (person.navMeshAgent != null)
                            {
                                person.navMeshAgent.enabled = false;
                            }
                            person.transform.parent = horseComponent.HumanHangParent;
                            person.transform.localPosition = Vector3.zero;
                            person.transform.localRotation = Quaternion.identity;

                            person.animationCtrl.StopAnimationLayer1();
                            person.animationCtrl.PlayAnimation(1f, 0f, AnimationType.horseRideIdle01, true);
                            horseComponent.animationCtrl.StopAnimationLayer1();
                            horseComponent.animationCtrl.PlayAnimation(1f, 0f, AnimationType.horseRideIdle01_horse, true);
                            person.MountGunToFoot();


                            #region equip horse
                            horseComponent.navMeshAgent.enabled = false;
                            horseComponent.SetPosition(person.GetPosition());
                            horseComponent.navMeshAgent.enabled = true;

                            horseComponent.SetRotation(person.GetRotation().eulerAngles.y);
                            person.m_player.SetMyHorseOrRider(horseComponent);
                            horseComponent.m_player.SetMyHorseOrRider(person);

                            MessageDispatcher.Instance.DispatchMsg(-1, horseComponent.m_player.ID(), FSMMessageType.BeingRide);
                            MessageDispatcher.Instance.DispatchMsg(-1, person.m_player.ID(), FSMMessageType.RideAttack);
                            #endregion
                        }
                        else
                        {
                            #region ShadowObject

                            Player person = gameObject.GetComponent<Player>();
                            if (ShadowObject == null)
                            {
                                ShadowObject = Resources.Load("Prefabs/Shadow") as GameObject;
                            }

                            person.Shadow = GameObject.Instantiate(ShadowObject) as GameObject;
                            person.Shadow.SetActiveRecursively(true);
                            person.Shadow.transform.parent = person.gameObject.transform;
                            person.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
                            #endregion
                        }
                        #endregion
                        break;
                    }
                #endregion
            }
        }

    }
    #endregion

    private IEnumerator FindPolice(List<int> modelIDs)
    {
        for (int i = 0; i < modelIDs.Count; i++)
        {
            PoliceOriData npcData = PoliceLoader.GetNPCenemyOriData(modelIDs[i]);
            ModelBonesType modelType = ModelTypeConvert.ConvertAnimal2ModelBoneType(npcData.animalType);
            switch (modelType)
            {
                #region NPC
                case ModelBonesType.NPC:
                    {

                        GameObject gameObject = null;
                        Player npc = null;
                        string npcConfig = string.Empty;

                        npcConfig = CharacterGenerate.GetCommonCharacterConfig(npcData.animalType);
                        if (gameCtrl.m_pEnermyGC.GameObjectHas(npcConfig))
                        {
                            gameObject = gameCtrl.m_pEnermyGC.GameObjectGet(npcConfig);
                            yield return StartCoroutine(AddPoliceComponent(gameObject, modelType, npcData.animalType, modelIDs[i], ScenePosType.Null));
                        }
                        else
                        {
                            yield return StartCoroutine(GenerateGameObject(modelType, npcData.animalType, npcConfig));
                            //generate enemy obj and component
                            gameObject = gameCtrl.m_pCharacterGenerate.GetCommonCharacter(npcConfig, npcData.animalType);
                            yield return StartCoroutine(AddPoliceComponent(gameObject, modelType, npcData.animalType, modelIDs[i], ScenePosType.Null));
                        }
                        #region Vehicle

                        if (npcData.horse_ID >= 0)
                        {
                            AnimalOriData horseData = AnimalLoader.GetAnimalOriData(npcData.horse_ID);
                            yield return StartCoroutine(GenerateGameObject(ModelBonesType.Horse, horseData.animalType, string.Empty));
                            string horseConfig = CharacterGenerate.GetHorseConfig(horseData.animalType);
                            GameObject horse = gameCtrl.m_pCharacterGenerate.GetHorseGO(horseConfig);
                            GameObject horseGO = new GameObject();
                            horseGO.name = "Horse";
                            horse.transform.parent = horseGO.transform;
                            horse.transform.localPosition = Vector3.zero;
                            horse.transform.localRotation = Quaternion.identity;

                            Player horseComponent = AddAnimalComponent(horseGO, horse, horseData, ScenePosType.Null);
                            horseComponent.headBoxCollider.isTrigger = false;
                            horseComponent.bodyBoxCollider.isTrigger = false;


                            gameCtrl.m_pEnemyFactory.RegisterPlayerBase(horseComponent.m_player);

                            Player person = gameObject.GetComponent<Player>();

                            horseGO.transform.position = person.GetPosition();
                            horseGO.transform.rotation = person.GetRotation();
                            person.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle, null);
                            horseComponent.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle, null);
                            if (person.navMeshAgent != null)
                            {
                                person.navMeshAgent.enabled = false;
                            }
                            person.transform.parent = horseComponent.HumanHangParent;
                            person.transform.localPosition = Vector3.zero;
                            person.transform.localRotation = Quaternion.identity;

                            person.animationCtrl.StopAnimationLayer1();
                            person.animationCtrl.PlayAnimation(1f, 0f, AnimationType.horseRideIdle01, true);
                            horseComponent.animationCtrl.StopAnimationLayer1();
                            horseComponent.animationCtrl.PlayAnimation(1f, 0f, AnimationType.horseRideIdle01_horse, true);
                            person.MountGunToFoot();


                            #region equip horse
                            horseComponent.navMeshAgent.enabled = false;
                            horseComponent.SetPosition(person.GetPosition());
                            horseComponent.navMeshAgent.enabled = true;

                            horseComponent.SetRotation(person.GetRotation().eulerAngles.y);
                            person.m_player.SetMyHorseOrRider(horseComponent);
                            horseComponent.m_player.SetMyHorseOrRider(person);

                            MessageDispatcher.Instance.DispatchMsg(-1, horseComponent.m_player.ID(), FSMMessageType.BeingRide);
                            MessageDispatcher.Instance.DispatchMsg(-1, person.m_player.ID(), FSMMessageType.RideAttack);
                            #endregion
                        }
                        else
                        {
                            #region ShadowObject

                            Player person = gameObject.GetComponent<Player>();
                            if (ShadowObject == null)
                            {
                                ShadowObject = Resources.Load("Prefabs/Shadow") as GameObject;
                            }

                            person.Shadow = GameObject.Instantiate(ShadowObject) as GameObject;
                            person.Shadow.SetActiveRecursively(true);
                            person.Shadow.transform.parent = person.gameObject.transform;
                            person.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
                            #endregion
                        }
                        #endregion
                        break;
                    }
                #endregion

            }
        }

    }

    #region util
#if MISSIONCTRL_OTHER_COPY //靠 GameCtrl 没有的 m_pResManger; 留在编译中的是 Assets/Scripts/CtrlClasses/ 里用 CharacterGenerate 的那份
    private IEnumerator GenerateGameObject(ModelBonesType modelBonesType, AnimalType animalType, string config)
    {
        gameCtrl.m_pResManger.LoadResourceByType(modelBonesType, animalType);

		gameCtrl.m_pEnermyGC.InitData (config, animalType);


        yield return null;
    }
#endif
    #endregion
}

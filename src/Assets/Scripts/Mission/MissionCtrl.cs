/*
 * Coroutines that build mission characters at run time: a tutorial enemy, mission or town NPCs and
 * horses, and the animal or person a find-goods mission asks for. Each one gets a model, either
 * from a cache or by yielding on a generation coroutine and then fetching the result. It then adds
 * or reuses the Player, AnimationCtrl and NavMeshAgent components, fills movement and AI data from
 * the loader tables, and attaches a shadow from the shared, lazily loaded ShadowObject prefab.
 * Last, it registers the Player with the enemy factory and sends it or the mission entity an FSM
 * message. The model must exist before any component work starts, so every generation step is
 * awaited first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MissionCtrl : MonoInstance<MissionCtrl>
{
	// Add new npc after the player arrive the destination 
	private IEnumerator AddNewNpcForCurMission()
	{	
		List<int> missionNpcOriDataIDs = EnemyNpcLoader.GetNPCenemyKindIDs() ;
		// The fixed data ID is used only when the kind list has more than 36 entries. Otherwise
		// the ID becomes the value of the list's last entry. For example, with 10 kind IDs the ID
		// becomes missionNpcOriDataIDs[9].
		int missionNpcOriDataID = 36;
		if(missionNpcOriDataID >= missionNpcOriDataIDs.Count)
		{
			missionNpcOriDataID = missionNpcOriDataIDs[missionNpcOriDataIDs.Count-1];
		}
		
		ModelBonesType missionNpcType = ModelBonesType.NPC;
		ScenePosType scenePosType = ScenePosType.NV_TutorialEnemyBurnPos1;
		EnemyNpcOriData missionNpcOriData = EnemyNpcLoader.GetNPCenemyOriData(missionNpcOriDataID);
		GameObject animalGame = null;
		string configPath = CharacterGenerate.GetCommonCharacterConfig(missionNpcOriData.animalType);
		// A model already held by the enemy cache is taken straight from it. Otherwise the
		// generate coroutine runs to completion first, and only then is the finished model fetched
		// by the same config path.
		if(gameCtrl.m_pEnermyGC.GameObjectHas(configPath) == true) // speed up because we don't have to use IO
		{
			animalGame = gameCtrl.m_pEnermyGC.GameObjectGet(configPath);
		}
		else
		{
			yield return StartCoroutine(this.GenerateGameObject(ModelBonesType.NPC,missionNpcOriData.animalType,configPath));
			animalGame = gameCtrl.m_pCharacterGenerate.GetCommonCharacter(configPath,missionNpcOriData.animalType);
		}
		
		// Parenting under the enemy factory groups this model with the other enemies.
		animalGame.transform.parent = gameCtrl.m_pEnemyFactory.transform ;
		
		// With BasedOnRenderers, Unity stops animating the model while none of its renderers are
		// visible.
		if (animalGame.animation != null)
		{
		    animalGame.animation.cullingType = AnimationCullingType.BasedOnRenderers;
		}
		
		// GetComponentsInChildren includes the root, so every object in the hierarchy, the model
		// itself included, ends up on the enemy layer.
		foreach (Transform tr in animalGame.transform.GetComponentsInChildren<Transform>())
		{
			tr.gameObject.layer = GameCtrl.EnemyLayer;
		}
		
		// The shader is swapped on sharedMaterial, so the change reaches every renderer that
		// shares that material, not just this model. updateWhenOffscreen keeps the skinned bounds
		// updated even while the model is off screen.
		foreach (SkinnedMeshRenderer smr in animalGame.transform.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			if (GameSystemSetting.ShouldPlayerUseLightProbe()) {			
				smr.useLightProbes = true;	
				smr.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");		
			} else {
				smr.sharedMaterial.shader = Shader.Find("Unlit/Texture");			
			}
			
			smr.updateWhenOffscreen = true;
		}
		
		// A model taken from the cache can already carry Player and AnimationCtrl, so these are
		// reused when present and added only when missing.
		TutorialEnemyPlayer = animalGame.GetComponent<Player>();
		if (TutorialEnemyPlayer == null)
		{
			TutorialEnemyPlayer = animalGame.AddComponent<Player>();
		}
		
		if (animalGame.GetComponent<AnimationCtrl>() == null)
		{
			animalGame.AddComponent<AnimationCtrl>();	
		}
		
		// 位置初始化
		TutorialEnemyPlayer.SetPosition(ModelInitPos.GetInstance().transform.position);
		
		// The agent gets no obstacle avoidance and a 0.3 radius, and it is enabled before the
		// model is moved to its scene position further down.
		NavMeshAgent agent = animalGame.GetComponent<NavMeshAgent>() ;
		if (agent == null) {
			agent = animalGame.AddComponent<NavMeshAgent>();
		}
		
		agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
		agent.radius = 0.3f;
		agent.enabled = true ;
		
		// missionNpcType is fixed to NPC above, so this block always runs.
		if(missionNpcType == ModelBonesType.NPC)
		{
			EnemyNpcOriData originalCharacter = EnemyNpcLoader.GetNPCenemyOriData(missionNpcOriDataID);
			TutorialEnemyPlayer.InitPlayer(PlayerBaseType.EnemyNPC);
			TutorialEnemyPlayer.SetPlayerBones(animalGame.transform,missionNpcType);
			
			// Animation 
			TutorialEnemyPlayer.animationCtrl.InitAnmation(TutorialEnemyPlayer,animalGame,missionNpcType,missionNpcOriData.animalType);
			// Two looping animations are started one after the other, both at a value of 1.0.
			TutorialEnemyPlayer.animationCtrl.PlayAnimation(1.0f,AnimationType.Idle_01,true);
			TutorialEnemyPlayer.animationCtrl.PlayAnimation(1.0f,AnimationType.bothHandsIdle_01_ForTransition,true);
			
			// Gun
			if(originalCharacter.isUsingGun == true )
			{
				// Gun generation is awaited here, so the gun exists before the AI and speed data
				// below are written.
				yield return StartCoroutine(this.GenerateGun(originalCharacter.gun_ID,TutorialEnemyPlayer));
			}
			
			// AI data
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = originalCharacter.max_blood;
			// Current blood starts at the maximum, so the blood bar created at the end begins
			// full.
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = originalCharacter.max_blood;	
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.EnemyNPC;	
		
			// AI entity 
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.ID = missionNpcOriDataID;
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = scenePosType;
			// A negative item_drop means no drop, and the drop fields are left untouched.
			// must_pick becomes true only when it equals exactly 1.
			if(originalCharacter.item_drop >=0)
			{
				TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = originalCharacter.must_pick == 1;
				TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
				TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = originalCharacter.item_drop;
			}
			
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dProperty.modelType = missionNpcType;
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.animalType = originalCharacter.animalType;
			
			// Bullet
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.maxBulletNum = originalCharacter.bullet_num;
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.currentBulletNum = originalCharacter.bullet_num;
			
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.canAttack = true;
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.attack = originalCharacter.attack;
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.attackWaitTime = originalCharacter.shoot_time;
			TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dAIdata.HitRate = originalCharacter.hit_rate;

			// move speed
			TutorialEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
			// Sprinting is disabled, and the sprint cap is set equal to the run speed.
			TutorialEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = originalCharacter.run_speed;
			TutorialEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = originalCharacter.run_speed;
			TutorialEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = originalCharacter.walk_speed;
			TutorialEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 5.0f;
			TutorialEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 5.0f;
			// SetMaxSpeed passes the finished speed block to steering, so it must come after every
			// field above has been set.
			TutorialEnemyPlayer.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(TutorialEnemyPlayer.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);

			originalCharacter = null;
		}

		GameRegion.SetColliderRegion(ModelBonesType.NPC, TutorialEnemyPlayer);	
			
		// scenePosType is fixed above to a value other than NONE, so this move always runs.
		if (scenePosType != ScenePosType.NONE)
		{
			Vector3 pos = ScenePosCtrl.GetInstance().GetScenePos(scenePosType).position;
			
			// The agent is switched off while the position is set and back on afterwards, so the
			// agent picks up from the new spot.
			TutorialEnemyPlayer.SetNavMesEnable(false);
			TutorialEnemyPlayer.SetPosition(pos);
			TutorialEnemyPlayer.SetNavMesEnable(true);
		}
		
		// Waits one frame before the shadow, registration and UI steps run.
		yield return null;
		
		// The player's shadow 
		if (ShadowObject == null)
		{
			// The shadow prefab is loaded once and kept in ShadowObject, and each character gets
			// its own instance of it. This lazy load is repeated in every method here.
			ShadowObject = Resources.Load("Prefabs/Shadow");
		}
		
		TutorialEnemyPlayer.Shadow = Instantiate(ShadowObject) as GameObject;
		TutorialEnemyPlayer.Shadow.SetActiveRecursively(true);
		TutorialEnemyPlayer.Shadow.transform.parent = TutorialEnemyPlayer.gameObject.transform;
		TutorialEnemyPlayer.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
		
		// The enemy is registered with the factory first, and only then does its ID receive the
		// Npc_Tutorial message, with -1 as the sender.
		GameCtrl.GetInstance().m_pEnemyFactory.RegisterPlayerBase(TutorialEnemyPlayer.m_player);	
		MessageDispatcher.Instance.DispatchMsg(-1,TutorialEnemyPlayer.m_player.ID(), FSMMessageType.Npc_Tutorial);
		
		// The blood bar is attached at the Neck transform and set to current and maximum blood,
		// which are equal at this point.
		UI_Manage.GetInstance().uiPlayingUIBloods.GenerateEnemyBlood(TutorialEnemyPlayer.Neck);
		UI_Manage.GetInstance().uiPlayingUIBloods.SetCurrentBlood(TutorialEnemyPlayer.Neck,TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood,TutorialEnemyPlayer.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood);	
	}
	
	/// <summary>
	/// Builds a mission or town character of the given animalType at scenePosType without starting
	/// it in a full FSM setup. It then files the character by missionNpcType and sends a role
	/// message. missionID, not npcID, becomes the AI ID, while npcID selects the row in the loader
	/// tables.
	/// </summary>
	private IEnumerator GenerateNPCInMissionWithoutFSM(AnimalType animalType,int npcID,ScenePosType scenePosType,int missionID,MissionNpcType missionNpcType,bool setMissionTarget)
	{
		string configPath = string.Empty;
		CharacterGenerate characterGenerate = CharacterGenerate.GetInstance();
		GameObject animalGameObject = null;
		ModelBonesType boneType = ModelTypeConvert.ConvertAnimal2ModelBoneType(animalType);
		switch(boneType)
		{
			case ModelBonesType.NPC:
			case ModelBonesType.AttackerHand:
			case ModelBonesType.Sheriff:	
			{
				// For person types, animalType is replaced by the type stored in the NPC data row,
				// and that replaced value is what the rest of the method uses.
				NonTaskNpcOriData originalCharacter = NonTaskNpcLoader.GetNPCenemyOriData(npcID);
				animalType = originalCharacter.animalType;
				configPath = CharacterGenerate.GetCommonCharacterConfig(originalCharacter.animalType);
				yield return StartCoroutine(characterGenerate.GenerateCommonCharacter(configPath));
				animalGameObject = gameCtrl.m_pCharacterGenerate.GetCommonCharacter(configPath,originalCharacter.animalType);
				break;
			}
			case ModelBonesType.Horse:
			{
				configPath = CharacterGenerate.GetHorseConfig(animalType);
				// Horse generation is started with an empty config path, and the model is then
				// fetched by the horse config path computed just before it.
				yield return StartCoroutine(this.GenerateGameObject(ModelBonesType.Horse,animalType,string.Empty));
				animalGameObject = gameCtrl.m_pCharacterGenerate.GetHorseGO(configPath);
				break;
			}
		}
		
		#region Change shader because now we are using new shader
		SkinnedMeshRenderer[] rendererToUpdate = animalGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach (SkinnedMeshRenderer smr in rendererToUpdate) 
		{	
			if (GameSystemSetting.ShouldAIUseLightProbe()) {			
				smr.useLightProbes = true;
				smr.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");			
			} else {
				smr.sharedMaterial.shader = Shader.Find("Unlit/Texture");			
			}
			
			smr.updateWhenOffscreen = true;
		}
		#endregion

		// A missing scene position is only logged. The code still reads modelTransform's position
		// and rotation right after.
		Transform modelTransform = ScenePosCtrl.GetInstance().GetScenePos(scenePosType);
		if(modelTransform == null)
		{
			Debug.Log("Mission pos: " + scenePosType.ToString() + " can not find");
		}
		
		// The model is parented under the enemy factory first, then given the scene position, the
		// rotation and a unit scale.
		gameCtrl.m_pEnemyFactory.SetEnemyParent(animalGameObject.transform,false);
		animalGameObject.transform.position = modelTransform.position;
		animalGameObject.transform.localRotation = modelTransform.rotation;	
		animalGameObject.transform.localScale = Vector3.one ;
		
		if (animalGameObject.GetComponent<AnimationCtrl>() == null)
		{
			animalGameObject.AddComponent<AnimationCtrl>();
		}
		
		Player player = animalGameObject.GetComponent<Player>();
		if (player == null)
		{
			player = animalGameObject.AddComponent<Player>();
		}
		
		NavMeshAgent agent = animalGameObject.GetComponent<NavMeshAgent>() ;
		
		if (agent == null) {
			agent = animalGameObject.AddComponent<NavMeshAgent>();
		}
		
		// Unlike the tutorial enemy, these characters get low-quality obstacle avoidance, with the
		// same 0.3 radius.
		agent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
		agent.radius = 0.3f;
		agent.enabled = true ;
		
		// InitPlayer runs before the AI fields are written and before SetPlayerBones and
		// InitAnmation, which take the boneType worked out from the animal type.
		player.InitPlayer(PlayerBaseType.MissionPerson);				
		player.m_player.m_dPlayerBaseData.m_dAIdata.ID = missionID;
		player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = scenePosType;
		player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalType;
		player.m_player.m_dPlayerBaseData.m_dProperty.modelType = boneType;
			
		player.SetPlayerBones(animalGameObject.transform,boneType);
		player.animationCtrl.InitAnmation(player,animalGameObject,boneType,animalType);
		
		if (ShadowObject == null)
		{
			ShadowObject = Resources.Load("Prefabs/Shadow");
		}
		
		player.Shadow = Instantiate(ShadowObject) as GameObject;
		player.Shadow.SetActiveRecursively(true);
		player.Shadow.transform.parent = animalGameObject.transform;
		player.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
		
		// Speed data comes from a different table for each kind: the NPC table for persons, with
		// acceleration and deceleration of 5, and the animal table for horses, with 8. In both,
		// sprinting is off and the sprint speed equals the run speed.
		switch(boneType)
		{
			case ModelBonesType.NPC:
			case ModelBonesType.AttackerHand:
			case ModelBonesType.Sheriff:
			{
				NonTaskNpcOriData originalCharacter = NonTaskNpcLoader.GetNPCenemyOriData(npcID);
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = originalCharacter.run_speed;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = originalCharacter.run_speed;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = originalCharacter.walk_speed;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 5.0f;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 5.0f;
				player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
				break;
			}
			case ModelBonesType.Horse :
			{
				AnimalOriData animal = AnimalLoader.GetAnimalOriData(npcID);
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = animal.run_speed;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = animal.run_speed;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = animal.walk_speed;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 8.0f;
				player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 8.0f;
				player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
				break;
			}
		}
		
		// Called only after the new player is fully built, and before that player is registered.
		DestroyNPCPlayer(scenePosType);
		
		gameCtrl.m_pEnemyFactory.RegisterPlayerBase(player.m_player);
		
		// Main and branch NPCs are stored by missionID and sent Idle. Town NPCs go into a list and
		// get a message chosen by their role. Mission horses get ModelGenerate and keep their
		// default layers.
		switch(missionNpcType)
		{
			case MissionNpcType.MissionMainNpc :
			{
				missionMainPlayer.Add(missionID,player);	
				MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Idle);	
				
				foreach (Transform tr in player.transform.GetComponentsInChildren<Transform>())
				{
					tr.gameObject.layer = GameCtrl.missionPlayerLayer;
				}
				break;
			}
			case MissionNpcType.MissionBranchNpc :
			{
				missionBranchPlayers.Add(missionID,player);
				MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Idle);
				
				foreach (Transform tr in player.transform.GetComponentsInChildren<Transform>())
				{
					tr.gameObject.layer = GameCtrl.missionPlayerLayer;
				}
				break;
			}
			case MissionNpcType.NonTaskPerNpc :
			{
				nonTaskPerNpcPlayers.Add(player);
				
				foreach (Transform tr in player.transform.GetComponentsInChildren<Transform>())
				{
					tr.gameObject.layer = GameCtrl.missionPlayerLayer;
				}
				
				// Roles listed with an empty case, and any role not listed at all, get no FSM
				// message here.
				switch(animalType)
				{
					case AnimalType.Horse :
					case AnimalType.AttackerHorse :
					case AnimalType.Taffy :
					case AnimalType.EnemyHorse :
					case AnimalType.Bandit_Horse :
					case AnimalType.MowDancer :
					{
						MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Mission_NpcHorse);
						break;
					}
					case AnimalType.Groom :
					{
						MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Mission_NpcGroom);
						break;
					}
					case AnimalType.Shopkeeper :
					{
						MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Mission_NpcShopowner);
						break;
					}
					case AnimalType.Sheriff :
					{
						MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Mission_NpcSheriff);
						break;
					}
					case AnimalType.Blacksmith :
					{
						MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Mission_NpcBlacksmith);
						break;
					}
					case AnimalType.Banker :
					case AnimalType.Bartender :
					case AnimalType.Astrologer :
					case AnimalType.BrothelOwner :
					case AnimalType.UndertakersMan :
					case AnimalType.SheriffDeputy :
					case AnimalType.Priest :
					case AnimalType.LumberManHead :
					case AnimalType.LumberMan :
					{
						break;
					}
					case AnimalType.BountyHunter :
					{
						MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Mission_NpcBountyHunter);
						break;
					}
					case AnimalType.Hooker :
					case AnimalType.Quack :
					case AnimalType.KitchenBoy :
					case AnimalType.FeedWageMan :
					case AnimalType.Miner :
					{
						break;
					}
					case AnimalType.BrothelMan :
					case AnimalType.BrothelFemale :
					{
						MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Mission_NpcDancer);
						break;
					}
					case AnimalType.Waiter :
					case AnimalType.RichWaiter :
					{
						MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Mission_NpcWaiter);
						break;
					}
				}
				break;
			}
			case MissionNpcType.MissionAnimalHorse:
			{	
		    	MessageDispatcher.Instance.DispatchMsg(-1, player.m_player.ID(), FSMMessageType.ModelGenerate);
				break;
			}
		}

		// When requested, this player also becomes the mission entity's mission player.
		if(setMissionTarget == true)
		{
			gameCtrl.m_MissionEntity.SetMissionPlayer(player);
		}
		
		// In a kill-all mission, every character except a horse is moved from the mission layer
		// onto the enemy layer. It also gets a collider region, an enemy minimap hint and a blood
		// bar, just like the tutorial enemy.
		if(IsInMissionKillAllPeople() == true && boneType != ModelBonesType.Horse)
		{
			GameRegion.SetColliderRegion(boneType, player);
			//set player to enemy layer , so player will move to it and click him can show enemy blood
			foreach (Transform tr in player.transform.GetComponentsInChildren<Transform>())
			{
				tr.gameObject.layer = GameCtrl.EnemyLayer;
			}
			
			UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.EnemyPos,player.Root));
			UI_Manage.GetInstance().uiPlayingUIBloods.GenerateEnemyBlood(player.Neck);
			UI_Manage.GetInstance().uiPlayingUIBloods.SetCurrentBlood(player.Neck,player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood,player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood);	
		}
		
		yield break;
	}
	
	/// <summary>
	/// Creates the target of a find-goods mission. goods_ID is used as the animal table ID, and the
	/// bone type then decides whether a cowboy or a horse is built. For any other bone type,
	/// nothing is created.
	/// </summary>
	private IEnumerator GenerateMissionFindGoodsAnimalWithoutFSM(MissionFindGoodsOriData findAnimalOriData,ScenePosType scenePosType)
	{	
		AnimalOriData animalOriData = AnimalLoader.GetAnimalOriData(findAnimalOriData.goods_ID);	
		ModelBonesType bonesType = ModelTypeConvert.ConvertAnimal2ModelBoneType(animalOriData.animalType);

		switch(bonesType)
		{
			case ModelBonesType.Cowboy :
			{	
				string configPath = CharacterGenerate.GetCommonCharacterConfig(animalOriData.animalType);
				yield return StartCoroutine(this.GenerateGameObject(ModelBonesType.Cowboy,animalOriData.animalType,configPath));
				// The generated model is placed inside a new empty parent with zero local offset
				// and rotation, and the Player components are added through AddAnimalComponent on
				// that parent.
				GameObject npcForm = new GameObject();
				npcForm.name = "Npc";
				GameObject npcGameObj = gameCtrl.m_pCharacterGenerate.GetCommonCharacter(configPath,animalOriData.animalType);
				npcGameObj.transform.parent = npcForm.transform;
				npcGameObj.transform.localPosition = Vector3.zero;
				npcGameObj.transform.localRotation = Quaternion.identity;
				Player player = AddAnimalComponent(npcForm,npcGameObj,animalOriData,scenePosType);
				
				// Both colliders are made solid instead of triggers.
				player.headBoxCollider.isTrigger = false;
				player.bodyBoxCollider.isTrigger = false;
				
				if (ShadowObject == null)
				{
					ShadowObject = Resources.Load("Prefabs/Shadow");
				}
				
				player.Shadow = Instantiate(ShadowObject) as GameObject;
				player.Shadow.SetActiveRecursively(true);
				player.Shadow.transform.parent = player.transform;
				player.Shadow.transform.localPosition = MissionCtrl.ShadowOffset;
				
				// Every object under the parent goes on the default layer.
				foreach (Transform tr in npcForm.transform.GetComponentsInChildren<Transform>())
				{
					tr.gameObject.layer = GameCtrl.DefaultLayer;
				}

				MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Idle);
		
				// The cowboy becomes the mission target and gets an ArrivePos minimap hint. The
				// mission entity is then told Mission_SaveNpc, after the cowboy is registered.
				GameCtrl.GetInstance().m_MissionEntity.SetTargetPlayer(player);
				
				gameCtrl.m_pEnemyFactory.RegisterPlayerBase(player.m_player);				
				
				UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(new MiniMapHintsParam(MiniMapHintsType.ArrivePos,player.Root));
		
				MessageDispatcher.Instance.DispatchMsg(-1,GameCtrl.GetInstance().m_MissionEntity.ID(),FSMMessageType.Mission_SaveNpc);
				break;
			}
			case ModelBonesType.Horse :
			{
		    	yield return StartCoroutine(this.GenerateGameObject(ModelBonesType.Horse,animalOriData.animalType,string.Empty));						
				// The horse path gets no shadow and no minimap hint. After registration, it sends
				// Mission_FindHorse to the mission entity.
				GameObject horseForm = new GameObject();
				GameObject horseGameObj = null;
				horseForm.name = "Horse";
				string configPath = CharacterGenerate.GetHorseConfig(animalOriData.animalType);
				horseGameObj = gameCtrl.m_pCharacterGenerate.GetHorseGO(configPath);
				horseGameObj.transform.parent = horseForm.transform;
				horseGameObj.transform.localPosition = Vector3.zero;
				horseGameObj.transform.localRotation = Quaternion.identity;
				
				Player player = AddAnimalComponent(horseForm,horseGameObj,animalOriData,scenePosType);
				player.headBoxCollider.isTrigger = false;
				player.bodyBoxCollider.isTrigger = false;
				
				foreach (Transform tr in horseForm.transform.GetComponentsInChildren<Transform>())
				{
					tr.gameObject.layer = GameCtrl.DefaultLayer;
				}
				
				MessageDispatcher.Instance.DispatchMsg(-1,player.m_player.ID(), FSMMessageType.Idle);
				GameCtrl.GetInstance().m_MissionEntity.SetTargetPlayer(player);
				gameCtrl.m_pEnemyFactory.RegisterPlayerBase(player.m_player);
				MessageDispatcher.Instance.DispatchMsg(-1,GameCtrl.GetInstance().m_MissionEntity.ID(),FSMMessageType.Mission_FindHorse);		
				break;
			}
		}
	}
}

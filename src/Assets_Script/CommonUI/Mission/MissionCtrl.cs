/*
 * Builds enemy characters in a Unity scene as coroutines and turns each into a configured AI
 * `Player`. `GenerateModel` picks a character-generation coroutine by bone type. `GeneratePlayer`
 * and `GenerateNonTaskPlayer` take a GameObject that already exists and set it up in a fixed
 * order: reparent it, set its layers and shaders, make sure the `Player`, `AnimationCtrl` and
 * `NavMeshAgent` components exist, then copy stats that a per-type loader returns for the given
 * ID. Each then waits one frame, registers the player with the enemy factory, sends an FSM message
 * and attaches a blood bar to the neck. The non-task variant also adds the player to
 * `nonTaskNonPerNpcPlayers`, and in some mission kinds hides it.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using Type = System.Type;
using Math = System.Math;

public partial class MissionCtrl : MonoInstance<MissionCtrl>
{
    /// <summary>
    /// Waits for the model-generation coroutine that matches the bone type. Horse uses its own
    /// generator and ignores `config`. Eleven other types share the common generator, which
    /// receives `config`. Any other type yields nothing, so the coroutine ends at once without a
    /// model.
    /// </summary>
    IEnumerator GenerateModel(ModelBonesType modelBonesType, string config)
    {
        switch (modelBonesType)
        {
            case ModelBonesType.Horse:
                yield return StartCoroutine(gameCtrl.m_pCharacterGenerate.GenerateHorse());
                break;
            case ModelBonesType.Cowboy:
            case ModelBonesType.NPC:
            case ModelBonesType.Lady:
            case ModelBonesType.Zombies:
            case ModelBonesType.Ogre:
            case ModelBonesType.OgreBoss:
            case ModelBonesType.Cheetah:
            case ModelBonesType.Bear:
            case ModelBonesType.Wolf:
            case ModelBonesType.Deer:
            case ModelBonesType.Fox:
                // Cowboy, NPC, Lady, the ogres, zombies and the animal types all go through this
                // single call. The string passed in is the only thing that tells their models
                // apart here.
                yield return StartCoroutine(gameCtrl.m_pCharacterGenerate.GenerateCommonCharacter(config));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Turns an existing enemy GameObject into a fully set-up AI `Player`. The per-type switch
    /// decides which loader and which stats are used. `isMission` decides whether the player joins
    /// the mission, with a minimap hint and a `ModelGenerate` message, or is only told to wander
    /// with `WalkRondom`.
    /// </summary>
    IEnumerator GeneratePlayer(ModelBonesType modelBonesType, AnimalType animalType, GameObject enermy , ScenePosType posType , int ID , bool isMission )
    {

        enermy.transform.parent = GameCtrl.GetInstance().m_pEnemyFactory.transform;
		// Only a legacy `Animation` component gets this setting. With `BasedOnRenderers`,
		// animation stops while the renderers are not visible.
		if (enermy.animation != null)		
                enermy.animation.cullingType = AnimationCullingType.BasedOnRenderers;

        
        // The generic `GetComponentsInChildren` includes the root's own Transform but skips
        // inactive children. The root and every active descendant end up on `EnemyLayer`, while
        // inactive children keep their old layer.
        Transform [] pTransforms = enermy.transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < pTransforms.Length; ++i)
        {
            pTransforms[i].gameObject.layer = (int)GameCtrl.EnemyLayer;
        }
        
        
        
  
        // The shader is set on `sharedMaterial`, so the change reaches every renderer that uses
        // the same material, not only this enemy. `Shader.Find` can only return shaders that are
        // included in the build.
        foreach (SkinnedMeshRenderer render in enermy.transform.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            if (GameSystemSetting.ShouldAIUseLightProbe())
            {
                render.useLightProbes = true;
                render.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");

            }
            else
            {
                render.sharedMaterial.shader = Shader.Find("Unlit/Texture");
            }
            // Keeps the skinned bounds updated while the mesh is off screen. Renderer-based
            // animation culling above depends on those bounds.
            render.updateWhenOffscreen = true;
        }
        // Reuses a `Player` component that is already there, so calling this again on the same
        // object does not stack duplicate components.
        Player player = enermy.GetComponent<Player>();
        if (player == null)
        {
            player = enermy.AddComponent<Player>();
        }
        // Makes sure an `AnimationCtrl` exists before the switch calls `InitAnmation` through
        // `player.animationCtrl`.
        if (enermy.GetComponent<AnimationCtrl>() == null)
        {
            enermy.AddComponent<AnimationCtrl>();
        }
        
        // First placement at the shared init point. Further down, every position type except POINT
        // moves the player to a spawn point.
        player.SetPosition(ModelInitPos.GetInstance().transform.position);
        NavMeshAgent meshAgent = enermy.GetComponent<NavMeshAgent>();
        if (meshAgent == null)
        {
            meshAgent = enermy.AddComponent<NavMeshAgent>();
        }

        // Every enemy spawned here gets low-quality avoidance and a 0.3 radius, whatever its type.
        // The agent is switched on before the switch, because the positioning below toggles it
        // through `SetNavMesEnable`.
        meshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
        meshAgent.radius = .3f;
        meshAgent.enabled = true;
        // Each case fetches its data by ID and calls `InitPlayer` with a base type. It binds the
        // bones, initialises animation and then fills in blood, AI and speed values. Bone types
        // without a case, such as Cowboy, Lady or Horse, skip all of this and keep whatever state
        // the components already had.
        switch (modelBonesType)
        {
            case ModelBonesType.NPC:
                EnemyNpcOriData NPC_pOriData = EnemyNpcLoader.GetNPCenemyOriData(ID);
                player.InitPlayer(PlayerBaseType.EnemyNPC);
                player.SetPlayerBones(enermy.transform, modelBonesType);
                player.animationCtrl.InitAnmation(player, enermy, modelBonesType, animalType);
                // Idle animations are started before the weapon coroutines run. The following stat
                // lines only execute after each weapon coroutine has finished.
                player.animationCtrl.PlayAnimation(1, AnimationType.Idle_01, true);
                player.animationCtrl.PlayAnimation(1, AnimationType.bothHandsIdle_01_ForTransition, true);
                // A gun is made only when `isUsingGun` is set. A knife is made only when
                // `knife_ID` is 0 or more, so -1 means no knife.
                if (NPC_pOriData.isUsingGun)
                    yield return StartCoroutine(GenerateGun(NPC_pOriData.gun_ID, player));
                if (NPC_pOriData.knife_ID >= 0)
                    yield return StartCoroutine(GenerateKnife(NPC_pOriData.knife_ID, player));
                // A new enemy starts at full health: both current and maximum blood come from
                // `max_blood`.
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = NPC_pOriData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = NPC_pOriData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.EnemyNPC;
                player.m_player.m_dPlayerBaseData.m_dAIdata.ID = ID;
                player.m_player.m_dPlayerBaseData.m_dAIdata.gunID = NPC_pOriData.gun_ID;
                player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
                // A negative `item_drop` means no drop, and the drop fields are then left as they
                // were. For example, with `item_drop` 12 and `must_pick` 1 the player drops item
                // 12 and it must be picked up. Any `must_pick` value other than 1 gives false.
                if (NPC_pOriData.item_drop >= 0)
                {
                    player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (NPC_pOriData.must_pick == 1);
                    player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
                    player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = NPC_pOriData.item_drop;
                }
                player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.maxBulletNum = NPC_pOriData.bullet_num;
                player.m_player.m_dPlayerBaseData.m_dAIdata.currentBulletNum = NPC_pOriData.bullet_num;
                player.m_player.m_dPlayerBaseData.m_dAIdata.canAttack = true;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attack = NPC_pOriData.attack;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attackWaitTime = NPC_pOriData.shoot_time;
                player.m_player.m_dPlayerBaseData.m_dAIdata.HitRate = NPC_pOriData.hit_rate;
                // Sprinting is off, and the sprint cap equals the run speed, so the top speed is
                // the run speed. Acceleration and deceleration are fixed at 5 for every type in
                // this switch.
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = NPC_pOriData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = NPC_pOriData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = NPC_pOriData.walk_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 5;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 5;
                // The steering data receives the speed settings only after all of their fields are
                // filled in. Keep this call after the lines above.
                player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
                break;
            // Zombies get no weapons and no idle animation here. Instead they carry the crawl flag
            // from their data, and `canAttack` is always true.
            case ModelBonesType.Zombies:
                EnemyZombiesOriData Zombies_pOracData = EnemyZombiesLoader.GetZombiesEnemyOriData(ID);
                player.InitPlayer(PlayerBaseType.Zombies);
                player.SetPlayerBones(enermy.transform, modelBonesType);
                player.animationCtrl.InitAnmation(player, enermy, modelBonesType, animalType);
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = Zombies_pOracData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = Zombies_pOracData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Zombies;
                player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.ID = ID;
                if (Zombies_pOracData.item_drop >= 0)
                {
                    player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (Zombies_pOracData.must_pick == 1);
                    player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
                    player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = Zombies_pOracData.item_drop;
                }
                player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.zombiesIsCrawl = Zombies_pOracData.isCrawl;
                player.m_player.m_dPlayerBaseData.m_dAIdata.canAttack = true;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attack = Zombies_pOracData.attack;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attackWaitTime = Zombies_pOracData.attack_wait_time;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = Zombies_pOracData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = Zombies_pOracData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = Zombies_pOracData.walk_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 5;

                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 5;
                player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
                break;
            // Ogre follows the same pattern as Zombies, without the crawl flag. Its data comes
            // from `EnemyOgreLoader`.
            case ModelBonesType.Ogre:
                EnemyOgreOriData pOgreData = EnemyOgreLoader.GetOgreOriData(ID);
                player.InitPlayer(PlayerBaseType.Ogre);
                player.SetPlayerBones(enermy.transform, modelBonesType);
                player.animationCtrl.InitAnmation(player, enermy, modelBonesType, animalType);
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = pOgreData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = pOgreData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Ogre;
                player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.ID = ID;
                if (pOgreData.item_drop >= 0)
                {
                    player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (pOgreData.must_pick == 1);
                    player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
                    player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = pOgreData.item_drop;
                }
                player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.canAttack = true;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attack = pOgreData.attack;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attackWaitTime = pOgreData.attack_wait_time;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = pOgreData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = pOgreData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = pOgreData.walk_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 5;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 5;
                player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);


                break;
            // The boss uses its own loader but the same Ogre base type. Only `modelType`, set to
            // `OgreBoss`, tells it apart from a normal ogre.
            case ModelBonesType.OgreBoss:
                EnemyOgreBossOriData pOgreBossData = EnemyOgreBossLoader.GetOgreBossOriData(ID);
                player.InitPlayer(PlayerBaseType.Ogre);
                player.SetPlayerBones(enermy.transform, modelBonesType);
                player.animationCtrl.InitAnmation(player, enermy, modelBonesType, animalType);
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = pOgreBossData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = pOgreBossData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Ogre;
                player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.ID = ID;
                if (pOgreBossData.item_drop >= 0)
                {
                    player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (pOgreBossData.must_pick == 1);
                    player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
                    player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = pOgreBossData.item_drop;
                }
                player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.canAttack = true;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attack = pOgreBossData.attack;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attackWaitTime = pOgreBossData.attack_wait_time;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = pOgreBossData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = pOgreBossData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = pOgreBossData.walk_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 5;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 5;
                player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
                break;
            // All five animal bone types read from `AnimalLoader`. Unlike the other cases,
            // `canAttack` comes from the data, so an animal can be set up as one that never
            // attacks.
            case ModelBonesType.Cheetah:
            case ModelBonesType.Bear:
            case ModelBonesType.Wolf:
            case ModelBonesType.Deer:
            case ModelBonesType.Fox:
                AnimalOriData pAnimalData = AnimalLoader.GetAnimalOriData(ID);
                player.InitPlayer(PlayerBaseType.Animal);
                player.SetPlayerBones(enermy.transform, modelBonesType);
                player.animationCtrl.InitAnmation(player, enermy, modelBonesType, animalType);
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = pAnimalData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = pAnimalData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Animal;
                player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.ID = ID;
                if (pAnimalData.item_drop >= 0)
                {
                    player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (pAnimalData.must_pick == 1);
                    player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
                    player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = pAnimalData.item_drop;
                }
                player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.canAttack = pAnimalData.canAttack;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attack = pAnimalData.attack;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attackWaitTime = pAnimalData.attack_wait_time;

                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = pAnimalData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = pAnimalData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = pAnimalData.walk_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 5;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 5;
                player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
                break;
            default:
                break;
        }
        // Runs for every bone type, including those the switch skipped.
        GameRegion.SetColliderRegion(modelBonesType, player);
        // POINT keeps the init-point placement. Any other position type asks `EnemyPosCtrl` for a
        // spawn point by model and position type, and the nav agent is off while the player is
        // moved there.
        if (posType != ScenePosType.POINT)
        {
            Vector3 pos = EnemyPosCtrl.GetInstance().GetEnemyBurnPos(modelBonesType , posType);
            player.SetNavMesEnable(false);
            player.SetPosition(pos);
            player.SetNavMesEnable(true);
        }

        // Lets one frame pass, so that components added above have run their first frame before
        // the player is registered and messaged.
        yield return null;

        // Registration with the enemy factory happens whether or not the player belongs to the
        // mission.
        gameCtrl.m_pEnemyFactory.RegisterPlayerBase(player.m_player);
        if (isMission)
        {
            // Mission enemies are added to the mission entity and get an enemy-position icon on
            // the minimap, tied to `player.Root`. The FSM message is sent with sender -1 to the
            // player's own ID.
            gameCtrl.m_MissionEntity.AddEnemy(player.m_player);

            UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(
            new MiniMapHintsParam(MiniMapHintsType.EnemyPos, player.Root));

            MessageDispatcher.Instance.DispatchMsg(-1 , player.m_player.ID() , FSMMessageType.ModelGenerate);
        }
        else
        {
            // Enemies outside the mission receive `WalkRondom` instead of `ModelGenerate`, and get
            // no minimap icon.
            MessageDispatcher.Instance.DispatchMsg(-1 , player.m_player.ID() , FSMMessageType.WalkRondom);
            
        }

  
        // The blood bar is attached to the Neck transform and is filled from current and max
        // blood. For the configured types these are equal at this point, so the bar starts full.
        UI_Manage.GetInstance().uiPlayingUIBloods.GenerateEnemyBlood(player.Neck);
        UI_Manage.GetInstance().uiPlayingUIBloods.SetCurrentBlood(player.Neck, player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood,
            player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood);
    }

    /// <summary>
    /// Same setup pipeline as `GeneratePlayer`, for NPCs outside the task. Only NPC and Lady get
    /// stats, read from `NonTaskNpcLoader`. The player is always added to
    /// `nonTaskNonPerNpcPlayers`. POINT resets it to the init point and its yaw. The current
    /// mission decides whether it gets a minimap icon and whether it is hidden.
    /// </summary>
    IEnumerator GenerateNonTaskPlayer(ModelBonesType modelBonesType, AnimalType animalType, GameObject enermy, ScenePosType posType, int ID)
    {

        // These setup steps repeat those in `GeneratePlayer` but are separate code, so a change in
        // one method does not reach the other.
        enermy.transform.parent = GameCtrl.GetInstance().m_pEnemyFactory.transform;
        if (enermy.animation != null)
            enermy.animation.cullingType = AnimationCullingType.BasedOnRenderers;


        Transform[] pTransforms = enermy.transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < pTransforms.Length; ++i)
        {
            pTransforms[i].gameObject.layer = (int)GameCtrl.EnemyLayer;
        }




        // Same shader switch as in `GeneratePlayer`. It also edits the shared material, so other
        // objects using that material change too.
        foreach (SkinnedMeshRenderer render in enermy.transform.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            if (GameSystemSetting.ShouldAIUseLightProbe())
            {
                render.useLightProbes = true;
                render.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");

            }
            else
            {
                render.sharedMaterial.shader = Shader.Find("Unlit/Texture");
            }
            render.updateWhenOffscreen = true;
        }
        Player player = enermy.GetComponent<Player>();
        if (player == null)
        {
            player = enermy.AddComponent<Player>();
        }
        if (enermy.GetComponent<AnimationCtrl>() == null)
        {
            enermy.AddComponent<AnimationCtrl>();
        }

        player.SetPosition(ModelInitPos.GetInstance().transform.position);
        NavMeshAgent meshAgent = enermy.GetComponent<NavMeshAgent>();
        if (meshAgent == null)
        {
            meshAgent = enermy.AddComponent<NavMeshAgent>();
        }

        meshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
        meshAgent.radius = .3f;
        meshAgent.enabled = true;
        switch (modelBonesType)
        {
            case ModelBonesType.NPC:
            case ModelBonesType.Lady:
                // NPC and Lady share one data table, looked up by ID.
                NonTaskNpcOriData NPC_pOriData = NonTaskNpcLoader.GetNPCenemyOriData(ID);
                // `InitPlayer` is given `NonPermanentNpc`, while the stored property `baseType`
                // below is set to `EnemyNPC`.
                player.InitPlayer(PlayerBaseType.NonPermanentNpc);
                player.SetPlayerBones(enermy.transform, modelBonesType);
                player.animationCtrl.InitAnmation(player, enermy, modelBonesType, animalType);
                // Here a gun is made whenever `gun_ID` is 0 or more; no flag is checked, and no
                // knife is ever made in this path.
                if (NPC_pOriData.gun_ID >= 0)
                    yield return StartCoroutine(GenerateGun(NPC_pOriData.gun_ID, player));
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = NPC_pOriData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = NPC_pOriData.max_blood;
                player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.EnemyNPC;
                player.m_player.m_dPlayerBaseData.m_dAIdata.ID = ID;
                player.m_player.m_dPlayerBaseData.m_dAIdata.gunID = NPC_pOriData.gun_ID;

                // Same drop rule as above: a negative `item_drop` leaves the drop fields
                // untouched, and only `must_pick` == 1 makes pickup mandatory.
                if (NPC_pOriData.item_drop >= 0)
                {
                    player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (NPC_pOriData.must_pick == 1);
                    player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
                    player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = NPC_pOriData.item_drop;
                }
                player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
                player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalType;
                player.m_player.m_dPlayerBaseData.m_dAIdata.maxBulletNum = NPC_pOriData.bullet_num;
                player.m_player.m_dPlayerBaseData.m_dAIdata.currentBulletNum = NPC_pOriData.bullet_num;
                player.m_player.m_dPlayerBaseData.m_dAIdata.canAttack = true;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attack = NPC_pOriData.attack;
                player.m_player.m_dPlayerBaseData.m_dAIdata.attackWaitTime = NPC_pOriData.shoot_time;
                player.m_player.m_dPlayerBaseData.m_dAIdata.HitRate = NPC_pOriData.hit_rate;
                // Same speed rule as in `GeneratePlayer`: the sprint cap equals the run speed, and
                // acceleration and deceleration are fixed at 5.
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = NPC_pOriData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = NPC_pOriData.run_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = NPC_pOriData.walk_speed;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 5;
                player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 5;
                player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
                break;
            default:
                break;
        }
        GameRegion.SetColliderRegion(modelBonesType, player);
        // The player goes into the list before it is positioned or registered, and this happens
        // for every bone type, including those the switch skipped.
        nonTaskNonPerNpcPlayers.Add(player);

        if (posType != ScenePosType.POINT)
        {
            Vector3 pos = EnemyPosCtrl.GetInstance().GetEnemyBurnPos(modelBonesType, posType);
            player.SetNavMesEnable(false);
            player.SetPosition(pos);
            player.SetNavMesEnable(true);
        }
        else
        { 
            // Unlike `GeneratePlayer`, POINT places the player at the init point again and also
            // copies that point's y rotation. The agent is off while this is done.
            player.SetNavMesEnable(false);
            player.SetPosition(ModelInitPos.GetInstance().transform.position);
            player.SetRotation(ModelInitPos.GetInstance().transform.eulerAngles.y);
            player.SetNavMesEnable(true);
            
        }

        // Same one-frame wait before registration as in `GeneratePlayer`.
        yield return null;

        gameCtrl.m_pEnemyFactory.RegisterPlayerBase(player.m_player);

        // The blood bar is attached to the Neck here. The current and max blood values are not
        // pushed to it in this method.
        UI_Manage.GetInstance().uiPlayingUIBloods.GenerateEnemyBlood(player.Neck);

        // Both branches send `ModelGenerate`. Only when the current mission is the kill-all-people
        // kind does the NPC also get an enemy-position icon on the minimap.
        if (IsInMissionKillAllPeople())
        {

            UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GenerateMiniMapHints(
           new MiniMapHintsParam(MiniMapHintsType.EnemyPos, player.Root));
            MessageDispatcher.Instance.DispatchMsg(-1, player.m_player.ID(), FSMMessageType.ModelGenerate);
        }
        else
        {
            MessageDispatcher.Instance.DispatchMsg(-1, player.m_player.ID(), FSMMessageType.ModelGenerate);

        }

        // During missions for killing enemies or animals, this NPC is passed to
        // `HideNonNpcAndPolice` right after it has been set up.
        if (IsMissionKillingEnemyOrAnimal())
        {
            HideNonNpcAndPolice(player);
        }

    }
}

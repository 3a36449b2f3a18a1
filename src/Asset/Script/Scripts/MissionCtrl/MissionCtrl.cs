/*
 * Coroutines that spawn and equip mission characters and bring the player's horse back.
 * GenerateEnemy prepares a spawned model: it sets the parent, layer, shaders and missing
 * components. For NPCs it also fills stats from police data. It then places the model at a scene
 * spawn point or at a random navmesh point near the controlled player. After waiting one frame, it
 * registers the model, adds a health bar and sends ModelGenerate. GenerateGun and GenerateKnife
 * look a weapon up by ID, wait for CharacterGenerate to build it, and mount it on the given
 * player. BringHorseBack waits until the horse's root exists, seats the player and restyles the
 * horse, then messages the mission entity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public partial class MissionCtrl : MonoInstance<MissionCtrl>
{
    /// <summary>
    /// ID is read only in the NPC branch, as a police data ID. Other model types get components,
    /// layer, placement, registration and a health bar, but no stats here.
    /// </summary>
    public IEnumerator GenerateEnemy(GameObject enermy, ModelBonesType modelBonesType, int ID, 
                                     AnimalType animalType, ScenePosType posType)
    {
        enermy.transform.parent = GameCtrl.GetInstance().m_pEnemyFactory.transform;
        if (enermy.animation != null)
        {
            // Legacy animation on the model is culled based on its renderers.
            enermy.animation.cullingType = AnimationCullingType.BasedOnRenderers;
        }

        // GetComponentsInChildren includes the root itself, so the whole hierarchy moves to
        // EnemyLayer.
        Transform[] trans = enermy.transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < trans.Length; ++i)
        {
            trans[i].gameObject.layer = (GameCtrl.EnemyLayer);
        }
        //设置ai设置灯光贴图
        SkinnedMeshRenderer[] skins = enermy.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < skins.Length; ++i)
        {
            SkinnedMeshRenderer skin = skins[i];
            // The light-probe setting picks Mobile/Diffuse with probes, or Unlit/Texture without
            // them. Because sharedMaterial is changed, every renderer using that material gets the
            // new shader.
            if (GameSystemSetting.ShouldAIUseLightProbe())
            {
                skin.useLightProbes = true;
                skin.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
            }
            else
            {
                skin.sharedMaterial.shader = Shader.Find("Unlit/Texture");
            }
            skin.updateWhenOffscreen = true;
        }
        // Each component is added only if missing, so a model that already has Player,
        // AnimationCtrl or NavMeshAgent gets no second copy.
        Player player = enermy.GetComponent<Player>();
        if (player == null)
        {
            player = enermy.AddComponent<Player>();
        }
        if (enermy.GetComponent<AnimationCtrl>() == null)
        {
            enermy.AddComponent<AnimationCtrl>();
        }
        // The model first sits at ModelInitPos and is moved to its real spawn point further down.
        player.SetPosition(ModelInitPos.GetInstance().transform.position);
        NavMeshAgent nav = enermy.GetComponent<NavMeshAgent>();
        if (nav == null)
        {
            nav = enermy.AddComponent<NavMeshAgent>();
        }
        nav.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
        nav.radius = 0.3f;
        nav.enabled = true;

        if (modelBonesType == ModelBonesType.NPC)
        {
            PoliceOriData policeOriData = PoliceLoader.GetNPCenemyOriData(ID);
            player.InitPlayer(PlayerBaseType.EnemyNPC);
            player.SetPlayerBones(enermy.transform, modelBonesType);
            player.animationCtrl.InitAnmation(player, enermy, modelBonesType, animalType);
            // Plays the idle and the two-hand transition idle, both with the loop flag set.
            player.animationCtrl.PlayAnimation(1.0f, AnimationType.Idle_01, true);
            player.animationCtrl.PlayAnimation(1.0f, AnimationType.bothHandsIdle_01_ForTransition, true);
            // A negative gun_ID means no gun. Otherwise this waits until the gun is generated and
            // mounted before any stats are written.
            if (policeOriData.gun_ID >= 0)
            {
                yield return StartCoroutine(GenerateGun(policeOriData.gun_ID, player));
            }

            player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = policeOriData.max_blood;
            player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = policeOriData.max_blood;
            player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.EnemyNPC;
            player.m_player.m_dPlayerBaseData.m_dAIdata.ID = ID;
            player.m_player.m_dPlayerBaseData.m_dAIdata.gunID = policeOriData.gun_ID;
            // A drop item is set only when item_drop is zero or more. A must_pick value of 1 makes
            // the drop must-pick, and any other value does not.
            if(policeOriData.item_drop >= 0)
            {
                player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (policeOriData.must_pick == 1) ? true : false;
                player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
                player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = policeOriData.item_drop;
            }
            player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
            player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
            player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalType;
            player.m_player.m_dPlayerBaseData.m_dAIdata.maxBulletNum = policeOriData.bullet_num;
            player.m_player.m_dPlayerBaseData.m_dAIdata.currentBulletNum = policeOriData.bullet_num;
            player.m_player.m_dPlayerBaseData.m_dAIdata.canAttack = true;
            player.m_player.m_dPlayerBaseData.m_dAIdata.attack = policeOriData.attack;
            player.m_player.m_dPlayerBaseData.m_dAIdata.attackWaitTime = policeOriData.shoot_time;
            player.m_player.m_dPlayerBaseData.m_dAIdata.HitRate = policeOriData.hit_rate;
            // Sprint is turned off, yet MaxSprintSpeed is set equal to run_speed. Acceleration and
            // deceleration are fixed at 5.
            player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.CanSprint = false;
            player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxSprintSpeed = policeOriData.run_speed;
            player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = policeOriData.run_speed;
            player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = policeOriData.walk_speed;
            player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.NormalAcc = 5.0f;
            player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.Dec = 5.0f;
            // SetMaxSpeed is called after all speed fields are filled, so it receives their final
            // values.
            player.m_dPlayerData.steering.m_dSteerData.SetMaxSpeed(player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed);
        }
        GameRegion.SetColliderRegion(modelBonesType, player);

        // Every generated model is added to policePlayers, not only NPCs.
        policePlayers.Add(player);
        // With a scene position type, the spawn point comes from EnemyPosCtrl. Otherwise a point
        // is searched near the controlled player.
        if (posType != ScenePosType.Null)
        {
            Vector3 burnPos = EnemyPosCtrl.GetInstance().GetEnemyBurnPos(modelBonesType, posType);
            player.SetNavMesEnable(false);
            player.SetPosition(burnPos);
            player.SetNavMesEnable(true);
        }
        else
        {
            Vector3 myPlayerPos = GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition();

            Vector3 randomPoint = Vector3.zero;
            bool find = false;

            // Makes up to 4 attempts. Both direction components lie between 0 and 1, so points
            // fall only in the +x/+z quadrant, 15 to 30 units away, snapped to the navmesh within
            // 5. For example, direction (0.6, 0, 0.8) at distance 20 gives offset (12, 0, 16).
            for (int i = 0; i < 4; ++i)
            {
                Vector3 randomDirection = new Vector3(UnityEngine.Random.Range(0f, 1f), 0, UnityEngine.Random.Range(0f, 1f));
                Vector3 randomPos = randomDirection.normalized * UnityEngine.Random.Range(15f, 30f) + myPlayerPos;
                if (MathfVec.SampleNavMesh(randomPos, GameCtrl.NavMeshAllMask, ref randomPoint, 5.0f))
                {
                    find = true;
                    break;
                }
            }

            // If all four samples fail, EnemyPosCtrl picks the position, called with 100 and 900.
            if (!find)
            {
                randomPoint = EnemyPosCtrl.GetInstance().GetPoliceBurnPos(myPlayerPos, 100, 900);
            }
            player.SetNavMesEnable(false);
            player.SetPosition(randomPoint);
            player.SetNavMesEnable(true);
        }
        // Waits one frame after placement before registering the model, creating its health bar
        // and sending ModelGenerate.
        yield return null;
        gameCtrl.m_pEnemyFactory.RegisterPlayerBase(player.m_player);

        // The bar is anchored to the Neck transform and shows the current and max blood that the
        // NPC branch set.
        UI_Manage.GetInstance().uiPlayingUIBloods.GenerateEnemyBlood(player.Neck);
        UI_Manage.GetInstance().uiPlayingUIBloods.SetCurrentBlood(player.Neck, player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood,
                                                                    player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood);
        MessageDispatcher.Instance.DispatchMsg(-1, player.m_player.ID(), FSMMessageType.ModelGenerate);
    }

    /// <summary>
    /// Waits for CharacterGenerate to build the gun named by gun_src_index, then fetches that
    /// object for layer, shader and mounting.
    /// </summary>
    private IEnumerator GenerateGun(int gun_ID, Player player)
    {
        GunOriData gunOriData = GunLoader.GetGunOriData(gun_ID);
        string gunName = MyString.GunName[gunOriData.gun_src_index];
        yield return StartCoroutine(gameCtrl.m_pCharacterGenerate.GenerateGuns(gunName));
        GameObject gun = gameCtrl.m_pCharacterGenerate.GetGunGO(gunName);
        gun.layer = GameCtrl.EnemyLayer;
        if (GameSystemSetting.ShouldAIUseLightProbe())
        {
            gun.renderer.useLightProbes = true;
            gun.renderer.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
        }
        else
        {
            gun.renderer.sharedMaterial.shader = Shader.Find("Unlit/Texture");
        }

        // The gun type decides the slot. Gun_One uses gunR, Gun_Dual uses gunR plus a cloned gunL,
        // and Auto or Shotgun use gunM. Any other type fills no slot, but MountGunToFoot still
        // runs.
        player.SetCurrentGunType((GunType)gunOriData.gun_type);
        switch ((GunType)gunOriData.gun_type)
        {
            case GunType.Gun_One:
                player.gunR = gun;
                player.MountGunToFoot();
                break;
            case GunType.Gun_Dual:
                player.gunR = gun;
                // The clone is made after the layer and shader are set, so it carries the same
                // layer and shares the same material.
                player.gunL = GameObject.Instantiate(gun) as GameObject;
                break;
            case GunType.Gun_Auto:
            case GunType.Gun_Shotgun:
                player.gunM = gun;
                break;
        }
        player.MountGunToFoot();
    }

    /// <summary>
    /// Public counterpart of GenerateGun for knives. The knife always goes into the single knife
    /// slot and is mounted to the right hand.
    /// </summary>
    public IEnumerator GenerateKnife(int knife_ID, Player player)
    {
        KnifeOriData knifeOriData = KnifeLoader.GetKnifeOriData(knife_ID);
        string gunName = MyString.KnifeName[knifeOriData.knife_src_index];

        yield return StartCoroutine(gameCtrl.m_pCharacterGenerate.GenerateKnifes(gunName));
        GameObject knifeObj = gameCtrl.m_pCharacterGenerate.GetKnifeGO(gunName);
        if (GameSystemSetting.ShouldAIUseLightProbe())
        {
            knifeObj.renderer.useLightProbes = true;
            knifeObj.renderer.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
        }
        else
        {
            knifeObj.renderer.sharedMaterial.shader = Shader.Find("Unlit/Texture");
        }
        knifeObj.layer = GameCtrl.EnemyLayer;
        player.knife = knifeObj;
        player.MountKnifeToRightHand();
    }

    /// <summary>
    /// Waits one frame at a time until the horse has a Root, and keeps waiting for as long as Root
    /// stays null.
    /// </summary>
    public IEnumerator BringHorseBack(AnimalType animalType)
    {
        Player horsePlayer = GameCtrl.GetInstance().myHorse;
        while (horsePlayer.Root == null)
        {
            yield return null;
        }
        // Each collider found is moved to DefaultLayer. Missing colliders are skipped.
        if (horsePlayer.bodyBoxCollider != null)
        {
            horsePlayer.bodyBoxCollider.gameObject.layer = (GameCtrl.DefaultLayer);
        }
        if (horsePlayer.headBoxCollider != null)
        {
            horsePlayer.headBoxCollider.gameObject.layer = (GameCtrl.DefaultLayer);
        }
        if (horsePlayer.MoveCollider != null)
        {
            horsePlayer.MoveCollider.gameObject.layer = (GameCtrl.DefaultLayer);
        }
        // The pose is saved before SetPlayerOnHorse and restored afterwards, so the horse ends
        // where it stood.
        Vector3 pos = horsePlayer.GetPosition();
        Quaternion dir = horsePlayer.GetRotation();
        GameCtrl.GetInstance().SetPlayerOnHorse();
        horsePlayer.SetPosition(pos);
        horsePlayer.SetRotation(dir.eulerAngles.y);
        gameCtrl.m_pCharacterGenerate.ChangeHorseMaterial(GameCtrl.GetInstance().myHorse.Root.gameObject, CharacterGenerate.GetHorseConfig(animalType));
        // Tells the mission entity that the horse is back, with -1 as the sender.
        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_MissionEntity.ID(), FSMMessageType.Mission_BringHorseBack);
    }
}

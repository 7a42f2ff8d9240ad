/*
 * Runs a battle scene's setup and zombie spawning. PostInit, called after injection, finds the
 * tagged gate and pool objects, registers the controller, and half a second later calls
 * GeneralInitial. GeneralInitial loads configs, sets health and the wave, then starts the skill,
 * weapon and spawning coroutines through the injected routine runner. Spawning walks the wave's
 * sub-waves in order and places each zombie just past the camera's right edge, while a second
 * coroutine counts battle seconds until StopAutoGenerateZombie ends both. Other code reaches the
 * controller and its shared lists through ServiceLocator.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using strange.extensions.context.api;
using System.Linq;
using VellaDor.Database.Google;
using VellaDor.Game.Controller;
using VellaDor.Utils;
using VellaDor.Zombie.Battle.UIMediator;
using VellaDor.Zombie.Battle.UIView;
using UnityEngine.SceneManagement;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Tag names that PostInit passes to FindGameObjectWithTag; a scene object must carry each tag,
    /// or reading transform on the null result throws.
    /// </summary>
    public static class BattleObjectTagName
    {
        public static string FortressGroundGrate = "FortressGroundGate";
        public static string FortressRivivalGate = "FortressRivivalGate";
    }

    public class BattleController : IBattleController
    {
        [Inject]
        public IBattleRoutineRunner battleRoutineRunner { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        [Inject]
        public IBattleTimeController battleTimeController { get; set; }

        [Inject]
        public IWeaponAndAbilityCollection weaponAndAbilityCollection { get; set; }

        [Inject]
        public RoomViewModelCollection roomViewModelCollection { get; set; }

        /// <summary>
        /// Static, so it is shared by every controller and keeps its value across scenes until
        /// reassigned. True selects the normal wave config from the win count; false selects the
        /// season wave config plus the league upgrade factor.
        /// </summary>
        public static bool isNormalBattle;

        public Transform PoolBin { get; set; }
        /// <summary>
        /// Set in GeneralInitial to DEFAUTL_BATTLE_HEALTH plus the additional battle health, for
        /// example 10 + 2 = 12.
        /// </summary>
        public int BattleHealth { get; set; }

        /// <summary>
        /// Whole seconds counted by BattleTimeRoutine in unscaled time; reset to 0 in PostInit.
        /// </summary>
        public int BattleTime { get; set; }

        public int TotalZombieGenerated { get; set; }
        public int TotalKilledZombie { get; set; }
        public List<BaseZombieEntity> ZombieCollection { get; set; }
        public List<BaseWeaponEntity> WeaponCollection { get; set; }

        public Transform FortressGroundGate { get; set; }
        public Transform FortressRivivalGate { get; set; }
        public Transform FortressGatePoint { get; set; }

        public int CurrentWaveNumber { get; set; }

        /// <summary>
        /// Sum of Gasreward over every zombie spawned, added when each zombie is created rather
        /// than when it dies.
        /// </summary>
        public double BattleGasReward { get; set; }

        public WaveConfig WaveData { get; set; }
        private int CurrentSubWaveZombieGenerated { get; set; } //Current zombie generated in current sub wave
        /// <summary>
        /// Count of sub-waves started so far. It equals the array index of the next sub-wave to
        /// load, because AutoGenerateZombie loads index 0 itself and sets this to 1.
        /// </summary>
        private int CurrentSubWaveIndex { get; set; }
        public SubWaveConfig CurrentSubWaveConfig { get; set; }
        public VellaDor.Database.Google.Zombie ZombieConfig { get; set; }
        public Transform battleRoot { get; set; }
        /// <summary>
        /// Handles kept so StopAutoGenerateZombie can stop exactly these two coroutines.
        /// </summary>
        Coroutine autoGenerateZombieRoutine, battleTimeRoutine;

        public void AutoGenerateZombie()
        {
            CurrentSubWaveIndex = 1;
            TotalZombieGenerated = 0;
            CurrentSubWaveConfig = WaveData.SubWaveCollection[0];
            // The gap between spawns shrinks as the wave grows: 20 zombies give 0.38 + 7/20 = 0.73
            // s, and 70 give 0.48 s. With TotalZombie 0 the float division gives infinity, but the
            // spawn loop then never runs.
            float time = 0.38f + 7f / WaveData.TotalZombie;
            autoGenerateZombieRoutine = battleRoutineRunner.StartCoroutine(AutoGenerateZombieRoutine(time));
            battleTimeRoutine = battleRoutineRunner.StartCoroutine(BattleTimeRoutine());
        }

        /// <summary>
        /// Runs until stopped. The wait does not depend on Time.timeScale, so BattleTime counts
        /// real seconds even when the time scale changes.
        /// </summary>
        public IEnumerator BattleTimeRoutine()
        {
            while (true)
            {
                yield return battleRoutineRunner.TimeScaleIndependentWaitForSeconds(1f);
                this.BattleTime++;
            }


        }

        /// <summary>
        /// AutoGenerateZombie must have run first, since both handles are only assigned there.
        /// </summary>
        public void StopAutoGenerateZombie()
        {
            battleRoutineRunner.StopCoroutine(autoGenerateZombieRoutine);
            battleRoutineRunner.StopCoroutine(battleTimeRoutine);
        }

        private IEnumerator AutoGenerateZombieRoutine(float time)
        {
            // Three unscaled seconds pass before the first zombie. The wait is started as its own
            // coroutine, and yielding that Coroutine suspends this routine until the wait ends.
            yield return battleRoutineRunner.StartCoroutine(battleRoutineRunner.TimeScaleIndependentWaitForSeconds(3f));
            // Ends when TotalZombie zombies have spawned or, through the yield break below, when
            // the last sub-wave is used up, whichever comes first.
            while (TotalZombieGenerated < WaveData.TotalZombie)
            {
                // A sub-wave is done once it has spawned TotalZombieType zombies. The next one is
                // then loaded with its count back at 0, after a pause of 2 s plus one spawn gap.
                if (CurrentSubWaveConfig.TotalZombieType <= CurrentSubWaveZombieGenerated)
                {
                    if (CurrentSubWaveIndex < WaveData.TotalSubWave)
                    {
                        CurrentSubWaveZombieGenerated = 0; //Clear generated zombie
                        CurrentSubWaveConfig = WaveData.SubWaveCollection[CurrentSubWaveIndex]; //Move to the new sub wave
                        CurrentSubWaveIndex++;
                        yield return battleRoutineRunner.TimeScaleIndependentWaitForSeconds(2f);
                        yield return battleRoutineRunner.TimeScaleIndependentWaitForSeconds(time);
                        continue;
                    }
                    else
                    {
                        // No sub-waves remain, so spawning ends even if fewer than TotalZombie
                        // zombies were produced.
                        yield break;
                    }
                }

                // Elements are used in order, one per spawned zombie, so each sub-wave needs at
                // least TotalZombieType elements.
                SubWaveElement zombieType = CurrentSubWaveConfig.SubWaveElementCollection[CurrentSubWaveZombieGenerated]; //Get zombie information to generate zombie
                // The root is looked up again only if the cached one was never found or has been
                // destroyed.
                if (battleRoot == null)
                {
                    battleRoot = GameObject.FindGameObjectWithTag(BattleConstant.BATTLE_ROOT_TAG).transform;
                }
                // Config rows are matched by taking the first Codename character minus 97, so 'a'
                // gives 0 and 'b' gives 1, and comparing that with ZombieName's hash code. First
                // throws if no row matches.
                ZombieRawData zombieConfig = ZombieConfig.dataArray.First(e => (e.Codename[0] - 65 - 32) == zombieType.ZombieName.GetHashCode());

                float upgradeLeagueFactor = 1;
                // Season battles scale zombies by the league factor, which is re-read from config
                // for each zombie; normal battles use 1.
                if (!isNormalBattle)
                {
                    var leagueUpgradeFactorData = ConfigReader.ReadLeagueUpgradeFactorData();
                    upgradeLeagueFactor = leagueUpgradeFactorData.Leagueupgradefactormultiplier;
                }

                BaseZombieEntity zombie = ZombieFactory.CreateZombie(zombieType.ZombieName, zombieType.IsBoss, WaveData.UpgradeFactor, zombieConfig, battleRoot, FortressRivivalGate.transform.position, upgradeLeagueFactor); //Create zombie depend on subwave
                #region Calculate random x position for zombies

                // The zombie's left edge is measured from the camera's right edge. horzExtent is
                // half the visible width (orthographic size times the screen aspect), so xbound is
                // leftEdge minus (cameraX + horzExtent).
                GameObject battleCamera = GameObject.FindGameObjectWithTag(BattleConstant.BATTLE_CAMERA_TAG);
                float vertExtent = battleCamera.GetComponent<Camera>().orthographicSize;
                float horzExtent = vertExtent * Screen.width / Screen.height;
                Bounds zombieBounds = zombie.GetComponentInChildren<MeshRenderer>().bounds;
                Vector3 zombieLeftBound = zombieBounds.min;
                float xbound = zombieLeftBound.x - battleCamera.transform.position.x - horzExtent;

                // Subtracting xbound puts the zombie's left edge exactly on the right screen edge,
                // then 0 to 90 is added in steps of 10. Random.Range with ints excludes its max,
                // so the first zombie gets 0, the fifth gets one of 0, 10, 20 or 30, and from the
                // eleventh on the offset can reach 90.
                zombie.transform.position += new Vector3(-xbound + (UnityEngine.Random.Range(0, Mathf.Min(TotalZombieGenerated, 10)) * 10) , 0, -2f);

                #endregion
                // The name ends with the running spawn index taken before the increment below, so
                // the fourth zombie gets the suffix 3.
                zombie.gameObject.name = zombieType.ZombieName.ToString() + TotalZombieGenerated;
                BattleGasReward += (double)zombieConfig.Gasreward;
                ZombieCollection.Add(zombie);
                CurrentSubWaveZombieGenerated++;
                TotalZombieGenerated++;

                // This short pause uses scaled time, unlike the other waits, and Go is called on
                // the zombie only after it.
                yield return new WaitForSeconds(0.1f);
                zombie.Go();
                yield return battleRoutineRunner.TimeScaleIndependentWaitForSeconds(time);
            }
        }

        /// <summary>
        /// Started by PostInit; it gives the scene half a second of scaled time before
        /// GeneralInitial runs.
        /// </summary>
        public IEnumerator GeneralInitialRoutine()
        {
            yield return new WaitForSeconds(0.5f);
            GeneralInitial();
        }
        public void GeneralInitial()
        {
            GlobalConfig gconfig = Resources.Load<GlobalConfig>("VellaDor.Database.Google.GlobalConfig");
            // Overwrites the static critical factor from the first global config row, so the 1.5
            // default holds only until this runs.
            BattleConstant.CRITICAL_DAMAGE_FACTOR = gconfig.dataArray[0].Criticalratefactor;

            // Passive skills are set up synchronously before health is computed; active skills and
            // weapons come later, from coroutines.
            InitialPassiveSkill();

            // BattleGlobalProperties must already be constructed, since its PostConstruct
            // registers the properties read here.
            BattleHealth = BattleConstant.DEFAUTL_BATTLE_HEALTH + ServiceLocator.Get<IBattleGlobalProperties>().additionalData.additionalBattleHealth;
            TotalKilledZombie = 0;
            battleTimeController.BattleSpeed = 1f;
            battleRoot = GameObject.FindGameObjectWithTag(BattleConstant.BATTLE_ROOT_TAG).transform;

            CurrentWaveNumber = playerData.Detail.totalOfWinningBattle;

            // Normal battles use the player's win count as the wave index. Season battles use the
            // chosen wave minus 1, so wave 1 maps to index 0.
            if (isNormalBattle)
            {
                WaveData = ConfigReader.ReadWaveConfig(CurrentWaveNumber);
            }
            else
            {
                WaveData = ConfigReader.ReadSeasonWaveConfig(playerData.Detail.currentChooseWave - 1);
            }

            // The lists and ZombieConfig must exist before InitialZombie, because the spawn
            // routine adds to ZombieCollection and searches ZombieConfig. InitialSkill and
            // InitialWeapon only start coroutines that first wait 0.1 s, so their work finishes
            // after spawning has been scheduled.
            ZombieCollection = new List<BaseZombieEntity>();
            WeaponCollection = new List<BaseWeaponEntity>();
            ZombieConfig = ConfigReader.ReadZombieData();
            InitialSkill();
            InitialWeapon();
            PrepairDamageText();
            InitialZombie();

            // The room animation plays one unscaled second after setup.
            battleRoutineRunner.StartCoroutine(ShowAnimation(1f));
        }

        IEnumerator ShowAnimation(float delay)
        {
            yield return battleRoutineRunner.StartCoroutine(battleRoutineRunner.TimeScaleIndependentWaitForSeconds(delay));
            ServiceLocator.Get<HUDBattleRoomMediator>().view.ShowRoomAnimation();
        }

        /// <summary>
        /// Builds one battle room view per unlocked room, in room order, then schedules weapon
        /// readiness three seconds later.
        /// </summary>
        private IEnumerator InitialWeaponRoutine()
        {
            yield return new WaitForSeconds(0.1f);
            WeaponRawData weaponData;
            WeaponData weaponUpgradeData;

            Weapon weaponConfig = Resources.Load<Weapon>(BattlePrefabName.WEAPON_CONFIG_DATA);
            // Room indexes run from 0 to totalRoomIDUnlocked - 1, so roomViewModelCollection must
            // hold at least that many entries.
            int numberOfWeapon = playerData.Detail.totalRoomIDUnlocked;

            var hudBattleWeaponView = ServiceLocator.Get<HUDBattleRoomMediator>().view;

            hudBattleWeaponView.PrepareForCreatingWeapon(numberOfWeapon);

            for (int i = 0; i < numberOfWeapon; i++)
            {
                string weaponName = roomViewModelCollection[i].model.WeaponName;
                int roomID = roomViewModelCollection[i].model.Info.ID;
                BaseWeaponEntity weapon = null;

                // if current weapon is not empty
                if (weaponName != "Empty" && weaponName.Length > 2)
                {
                    // First throws if the weapon config lacks this name. The prefab path is folder
                    // + trimmed name + "Weapon".
                    weaponData = weaponConfig.dataArray.First(e => e.Name == weaponName);
                    weapon = WeaponFactory.CreateWeaponEntity(BattlePrefabName.WEAPON_PREFABS_FOLDER + weaponData.Name.Trim() + BattlePrefabName.WEAPON_POST_FIX, Vector3.zero);
                    // Only real weapons enter WeaponCollection, so ChangeToReadyState never calls
                    // Initial on the placeholder rooms.
                    WeaponCollection.Add(weapon);
                    weaponUpgradeData = weaponAndAbilityCollection.weaponCollection.data.Find(e => e.Name == weaponName);
                    weapon.SetupData(weaponData, roomViewModelCollection[i].model, weaponUpgradeData.Level);                    
                }
                else
                {
                    // A room whose weapon is "Empty", or whose name has two characters or fewer,
                    // gets the AlarmClock prefab only as a view and is not added to
                    // WeaponCollection.
                    weapon = WeaponFactory.CreateWeaponEntity(BattlePrefabName.WEAPON_PREFABS_FOLDER + "AlarmClock" + BattlePrefabName.WEAPON_POST_FIX, Vector3.zero);
                }
                BattleRoomView weaponView = weapon.GetComponent<BattleRoomView>();
                weaponView.transform.SetParent(hudBattleWeaponView.RootView);
                weaponView.transform.localPosition = new Vector3(0, -4.8f, 0);
                // Each later room gets a depth offset one lower than the one before: 0, -1, -2 and
                // so on.
                GameUtils.AdjustDepth(weaponView.transform, (-1) * i);
                // Random.Range with ints excludes its max, so the window number is 1 to 5.
                weaponView.ChangeWindow(Random.Range(1, 6));
                weaponView.windows.transform.localPosition = Vector3.left * 7;
                hudBattleWeaponView.battleRoomCollection.Add(weaponView);

            }

            battleRoutineRunner.StartCoroutine(ChangeToReadyState());
        }


        public void InitialWeapon()
        {
            battleRoutineRunner.StartCoroutine(InitialWeaponRoutine());
        }

        public void InitialSkill()
        {
            battleRoutineRunner.StartCoroutine(InitSkillRoutine());
        }

        /// <summary>
        /// Runs synchronously from GeneralInitial. Only rooms whose ability name appears in the
        /// player's passive ability collection are set up, at the level stored there.
        /// </summary>
        public void InitialPassiveSkill()
        {
            PassiveAbility passiveAbilityDB = Resources.Load<PassiveAbility>(BattlePrefabName.PASSIVE_ABILITY_CONFIG_DATA);
            int numberOfSkill = playerData.Detail.totalRoomIDUnlocked;

            for (int i = 0; i < numberOfSkill; i++)
            {
                string skillName = roomViewModelCollection[i].model.AbilityName;

                if (skillName != "Empty" && skillName.Length > 2)
                {
                    PassiveAbilityData skillData = weaponAndAbilityCollection.passiveAbilityCollection.data.Find(e => e.Name == skillName);
                    if (skillData != null)
                    {
                        Debugger.Log("Ability Name :" + skillName);
                        // First throws if the passive config has no row with this name.
                        PassiveAbilityRawData skillConfig = passiveAbilityDB.dataArray.First(e => e.Name == skillName);
                        if (skillConfig != null)
                        {
                            BattlePassiveSkill.Init(skillConfig, skillData.Level);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Waits 0.1 s, then creates all four ability buttons, one per name in the fixed list,
        /// whether or not the player owns them.
        /// </summary>
        public IEnumerator InitSkillRoutine()
        {
            yield return new WaitForSeconds(0.1f);
            // This order sets the button order. Each name needs an active ability config entry and
            // a class named VellaDor.Zombie.Battle.<name>Skill, such as GustSkill for "Gust".
            string[] skillName = { "Gust", "Freeze", "AtrociousAcid", "CrazyChopper" };
            GameObject skillObj = Resources.Load<GameObject>(BattlePrefabName.ACTIVE_SKILL_UI);
            HUDActiveAbilityView hubView = ServiceLocator.Get<HUDActiveAbilityMediator>().view;
            hubView.activeAbilities = new Transform[BattleConstant.MAX_ACTIVE_SKILL];
            var activeAbilityConfig = ConfigReader.ReadActiveAbilityData();

            ActiveAbility activeAbilityData = Resources.Load<ActiveAbility>(BattlePrefabName.ACTIVE_ABILITY_CONFIG_DATA);
            int numberOfSkill = playerData.Detail.totalRoomIDUnlocked;
            int skillCount = 0;
            string[] availableActiveSkillName = new string[BattleConstant.MAX_ACTIVE_SKILL];

            // Collects, in room order, the abilities of unlocked rooms that appear in the fixed
            // list; the array holds MAX_ACTIVE_SKILL names.
            for (int i = 0; i < numberOfSkill; i++)
            {
                var skill = roomViewModelCollection[i].model.AbilityName;
                if (skillName.Contains(skill))
                    availableActiveSkillName[skillCount++] = skill;
            }

            // skillCount is reused as the slot index, so it equals i throughout the loop below.
            skillCount = 0;

            for (int i = 0; i < BattleConstant.MAX_ACTIVE_SKILL; i++)
            {
                ActiveAbilityUIHUD skillObject = Object.Instantiate(skillObj).GetComponent<ActiveAbilityUIHUD>();

                skillObject.transform.SetParent(hubView.transform);
                // X comes from the position row for MAX_ACTIVE_SKILL buttons, indexed by slot; y
                // is fixed at -14.
                skillObject.transform.localPosition = new Vector3(hubView.abilitiesPosition[BattleConstant.MAX_ACTIVE_SKILL][skillCount], -14, 0);

                // Skills that an unlocked room carries get their own class through reflection and
                // are initialised with false. The rest get a plain BaseActiveSkill initialised
                // with true. Both read their config row and level by name, so each name needs an
                // entry in both.
                if (availableActiveSkillName.Contains(skillName[i]))
                {
                    System.Type skillType = System.Type.GetType("VellaDor.Zombie.Battle." + skillName[i] + "Skill");
                    BaseSkill skill = skillObject.gameObject.AddComponent(skillType) as BaseSkill;

                    var skillConfig = activeAbilityConfig.dataArray.First(e => e.Name == skillName[i]);
                    var skillLevel = weaponAndAbilityCollection.FindByName(skillConfig.Name).Level;
                    skill.Initial(skillConfig, skillObject.skillUIHUD, false, skillLevel, 1);
                }
                else
                {
                    var skill = skillObject.gameObject.AddComponent<BaseActiveSkill>();
                    var skillConfig = activeAbilityConfig.dataArray.First(e => e.Name == skillName[i]);
                    var skillLevel = weaponAndAbilityCollection.FindByName(skillConfig.Name).Level;
                    skill.Initial(skillConfig, skillObject.skillUIHUD, true, skillLevel, 1);
                }

                hubView.activeAbilities[skillCount] = skillObject.transform;
                skillCount++;

            }
        }

        /// <summary>
        /// Three scaled seconds after the rooms are built, each weapon in WeaponCollection is
        /// initialised in list order.
        /// </summary>
        private IEnumerator ChangeToReadyState()
        {
            yield return new WaitForSeconds(3f);

            for (int i = 0; i < WeaponCollection.Count; i++)
            {
                WeaponCollection[i].Initial();
            }
        }
        public void InitialZombie()
        {
            AutoGenerateZombie();
        }

        /// <summary>
        /// Runs once injection is complete and starts the whole setup chain.
        /// </summary>
        [PostConstruct]
        public void PostInit()
        {
            UnityEngine.Debug.Log("Battle Controller Init");
            FortressGroundGate = GameObject.FindGameObjectWithTag(BattleObjectTagName.FortressGroundGrate).transform;
            FortressRivivalGate = GameObject.FindGameObjectWithTag(BattleObjectTagName.FortressRivivalGate).transform;
            // PoolBin is found by a literal tag rather than through BattleObjectTagName.
            PoolBin = GameObject.FindGameObjectWithTag("PoolBin").transform;

            // Registered before setup, so other services can look up the controller at once.
            ServiceLocator.Set<IBattleController>(this);
            BattleTime = 0;
            battleRoutineRunner.StartCoroutine(GeneralInitialRoutine());
        }

        /// <summary>
        /// All 200 HUDText objects are spawned before any is recycled, so all 200 exist at the same
        /// time and are then returned to the pool together.
        /// </summary>
        public void PrepairDamageText()
        {
            int amountToPrepair = 200;
            List<GameObject> damageTexts = new List<GameObject>();
            for (int i = 0; i < amountToPrepair; i++)
            {
                damageTexts.Add(ObjectPool.Spawn("Battle/Utils/HUDText"));
            }
            for (int i = 0; i < amountToPrepair; i++)
            {
                damageTexts[i].Recycle();
            }
        }



    }

    /// <summary>
    /// Holds the AdditionalData that GeneralInitial reads for extra battle health; a fresh instance
    /// is created and registered in ServiceLocator on construction.
    /// </summary>
    public class BattleGlobalProperties : IBattleGlobalProperties
    {
        public AdditionalData additionalData { get; set; }

        [PostConstruct]
        public void PostConstruct()
        {
            additionalData = new AdditionalData();
            ServiceLocator.Set<IBattleGlobalProperties>(this);
        }
    }
}

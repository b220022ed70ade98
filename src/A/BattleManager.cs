using UnityEngine;

using System;
using System.Collections.Generic;


namespace A
{
	/// <summary>
    /// This class manages Battle Projectiles, Creature, and StatusEffect Objects.
    /// </summary>
    public sealed class SG
    {
		// Public Fields

        /// <summary>
        /// The motivation information of one side.
        /// </summary>
        public sealed class RG
        {
			// Public Fields
			
			/// <summary>
			/// The accumulated delay (in seconds) added by spawned warriors.
			/// </summary>
			public float A;
			
			/// <summary>
			/// Motivation for warriors on given side
			/// </summary>
			public float B;
			
			
			/// <summary>
			/// A constructor for the motivation class.
			/// </summary>
			public RG() {
			}
        }
        
        
		// Protected Fields

        /// <summary>
        /// The Game Controller
        /// </summary>
	    protected Game m_game;

        /// <summary>
        /// The Item Manager
        /// </summary>
	    protected ItemManager m_itemManager;

        /// <summary>
        /// The Battle Controller
        /// </summary>
	    protected Battle m_battle;
	    
        /// <summary>
        /// The Manager
        /// </summary>
        protected AC m_manager;

        /// <summary>
        /// The battle camera, made by A() on first use.
        /// </summary>
        protected PB m_camera;
        
        /// <summary>
        /// The Collection of Creatures that have completed their yield action in the current frame.
        /// </summary>
        protected LinkedList<YB> m_yieldedWarriors = new LinkedList<YB>();

        /// <summary>
        /// The Collection of Projectiles that have been created/initialized, but not processed until all projectiles in the current frame have been handled.
        /// </summary>
        protected LinkedList<W> m_pendingProjectiles = new LinkedList<W>();

        /// <summary>
        /// The Collection of Level Objects that will be destroyed when the destructions of the current frame are processed.
        /// </summary>
        protected LinkedList<W> m_pendingDestructions = new LinkedList<W>();
	    
        /// <summary>
        /// The dictionary recording the total number of each creature alive.
        /// </summary>
        protected Dictionary<EWarrior, int> m_aliveCounts = new Dictionary<EWarrior, int>() {
            { EWarrior.Goblin, 0 },
            { EWarrior.Orc, 0 },
            { EWarrior.Knight, 0 },
            { EWarrior.Paladin, 0 },
            { EWarrior.Mercenary, 0 },
            { EWarrior.Mutant, 0 },
            { EWarrior.SuperMutant, 0 },
            { EWarrior.ChiefPaladin, 0 },
        };

        /// <summary>
        /// The dictionary recording the total number of each creature spawned in each battle.
        /// </summary>
        protected Dictionary<EWarrior, int> m_spawnedCounts = new Dictionary<EWarrior, int>() {
            { EWarrior.Goblin, 0 },
            { EWarrior.Orc, 0 },
            { EWarrior.Knight, 0 },
            { EWarrior.Paladin, 0 },
            { EWarrior.Mercenary, 0 },
            { EWarrior.Mutant, 0 },
            { EWarrior.SuperMutant, 0 },
            { EWarrior.ChiefPaladin, 0 },
        };
        
        /// <summary>
        /// The Dictionary of Motivation Variables
        /// </summary>
        protected Dictionary<ESide, RG> m_motivation = new Dictionary<ESide, RG>() {
            { ESide.Chaos, new RG() },
            { ESide.Order, new RG() },
        };


		// Constructors

        /// <summary>
        /// A constructor for the Battle Manager class.
        /// </summary>
        /// <param name="game">The Game Controller</param>
        /// <param name="battle">The Battle Controller</param>
        /// <param name="manager">The Manager</param>
        public SG(Game game, Battle battle, AC manager) {
			m_game = game;
			// Cached at construction, so a later replacement of SharedState.ItemManager is not
			// seen here.
			m_itemManager = game.SharedState.ItemManager;
			m_battle = battle;
			m_manager = manager;
        }


        // Public Methods

        /// <summary>
        /// Returns the Manager
        /// </summary>
	    public AC Manager {
	        get { return m_manager; }
	    }

        /// <summary>
        /// Returns the Motivation Information for the given side.
        /// </summary>
        /// <param name="side">The side ({@link ESide#Chaos ESide.Chaos} or {@link ESide#Order ESide.Order})</param>
        /// <returns>The Motivation Information for the given side.</returns>
	    public RG A(ESide side) {
	        // Only Chaos and Order have entries, so any other side throws KeyNotFoundException.
	        return m_motivation[side];
	    }

        /// <summary>
        /// Lazy-loads and returns the Battle Projectile Manager singleton
        /// </summary>
        /// <returns>The Battle Projectile Manager singleton instance</returns>
	    public PB A() {
	        // Created on first access only. GameObject.Find returns null when no active object has
	        // that name.
	        if (m_camera == null) {
                m_camera = new PB();
                m_camera.Root = GameObject.Find(DW.A(13092));
                KJ controller = new KJ();
                controller.View = m_camera;
	            ((NJ) controller).Game = m_game;
	            m_camera.Focus = controller;
			}
	        return m_camera;
	    }


        /// <summary>
        /// Replaces the model of a level object with the prefab matching its level.
        /// </summary>
        /// <param name="levelObj">The level object</param>
	    public void A(W levelObj) {
            // E is offset by 9, and only results from 0 to 4 select a model. Example: E = 11 gives
            // level 2. Any other value leaves the level object's model unchanged.
            int level = ((MJ) levelObj.B).get_E() - 9;
            if (level >= 0 && level <= 4) {
                GameObject prefab = null;
                if (((Z) levelObj).B == ESide.Order) {
                    HT orderPrefab = HT.None;
                    switch (levelObj.ObjectType) {
                        case ELevelObj.Castle:
                            HT[] manaPoolPrefabs = new HT[5];
                            manaPoolPrefabs[0] = HT.Idle0;
                            manaPoolPrefabs[1] = HT.CompanionIdle;
                            orderPrefab = manaPoolPrefabs[level];
                            break;
                        case ELevelObj.Cottage:
                            HT[] housePrefabs = new HT[5];
                            housePrefabs[0] = HT.LionHouseIdle01;
                            housePrefabs[1] = HT.LionHouseIdle02;
                            housePrefabs[2] = HT.LionHouseIdle03;
                            orderPrefab = housePrefabs[level];
                            break;
                        case ELevelObj.Temple:
                            HT[] templePrefabs = new HT[5];
                            templePrefabs[0] = HT.OrderBuildingIdle01;
                            templePrefabs[1] = HT.OrderBuildingIdle02;
                            templePrefabs[2] = HT.OrderBuildingIdle03;
                            orderPrefab = templePrefabs[level];
                            break;
                        case ELevelObj.GuardTower:
                            HT[] towerPrefabs = new HT[5];
                            towerPrefabs[0] = HT.OrderBuildingIdle01;
                            towerPrefabs[1] = HT.OrderBuildingIdle02;
                            towerPrefabs[2] = HT.OrderBuildingIdle03;
                            orderPrefab = towerPrefabs[level];
                            break;
                        case ELevelObj.CannonTower:
                            HT[] gatePrefabs = new HT[5];
                            gatePrefabs[0] = HT.OrderBuildingIdle01;
                            gatePrefabs[1] = HT.OrderBuildingIdle02;
                            gatePrefabs[2] = HT.OrderBuildingIdle03;
                            orderPrefab = gatePrefabs[level];
                            break;
                    }
                    // Level object types not listed in the switch leave the value at None, and no
                    // model is swapped.
                    if (orderPrefab != HT.None) {
                        prefab = m_battle.m_prfbOrderLevelObjs[(int) orderPrefab];
                    }
				} else {
                    JT chaosPrefab = JT.None;
                    switch (levelObj.ObjectType) {
                        case ELevelObj.MainCamp:
                            JT[] siphonPrefabs = new JT[5];
                            siphonPrefabs[0] = JT.SiphonIdle0;
                            siphonPrefabs[1] = JT.SiphonIdle1;
                            chaosPrefab = siphonPrefabs[level];
                            break;
                        case ELevelObj.Slaughterhouse:
                            JT[] denPrefabs = new JT[5];
                            denPrefabs[0] = JT.OrcHouseIdle01;
                            denPrefabs[1] = JT.OrcHouseIdle02;
                            denPrefabs[2] = JT.OrcHouseIdle03;
                            chaosPrefab = denPrefabs[level];
                            break;
                        case ELevelObj.SlavesCage:
                            JT[] altarPrefabs = new JT[5];
                            altarPrefabs[0] = JT.ChaosBuildingIdle01;
                            altarPrefabs[1] = JT.ChaosBuildingIdle02;
                            altarPrefabs[2] = JT.ChaosBuildingIdle03;
                            chaosPrefab = altarPrefabs[level];
                            break;
                        case ELevelObj.ScoutTower:
                            JT[] keepPrefabs = new JT[5];
                            keepPrefabs[0] = JT.ChaosBuildingIdle01;
                            keepPrefabs[1] = JT.ChaosBuildingIdle02;
                            keepPrefabs[2] = JT.ChaosBuildingIdle03;
                            chaosPrefab = keepPrefabs[level];
                            break;
                        case ELevelObj.PoisonTower:
                            JT[] fortressPrefabs = new JT[5];
                            fortressPrefabs[0] = JT.ChaosBuildingIdle01;
                            fortressPrefabs[1] = JT.ChaosBuildingIdle02;
                            fortressPrefabs[2] = JT.ChaosBuildingIdle03;
                            chaosPrefab = fortressPrefabs[level];
                            break;
                    }
                    if (chaosPrefab != JT.None) {
                        prefab = m_battle.m_prfbChaosLevelObjs[(int) chaosPrefab];
                    }
				}

                // The new model takes the old one's local transform values.
                if (prefab != null) {
                    GameObject oldModel = ((Z) levelObj).A;
                    ((Z) levelObj).A = (GameObject) UnityEngine.Object.Instantiate(prefab);
                    ((Z) levelObj).A.transform.localPosition = oldModel.transform.localPosition;
                    ((Z) levelObj).A.transform.localRotation = oldModel.transform.localRotation;
                    ((Z) levelObj).A.transform.localScale = oldModel.transform.localScale;
                    levelObj.B.E(levelObj);
                }
		    }
        }


        /// <summary>
        /// Returns a Battle Projectile
        /// </summary>
        /// <param name="prefab">The actual associated Projectile Prefab</param>
        /// <param name="poolIndex">The pool index associated with the projectile</param>
        /// <param name="position">The initial level position of the object</param>
        /// <param name="rotation">The initial rotation</param>
        /// <returns>A Battle Projectile</returns>
        public W A(GameObject prefab, int poolIndex, Vector3 position, float rotation) {
            W projectile = null;

            // Returns null when the prefab has no LevelObjData. Callers such as D check the
            // result.
            LevelObjData data = prefab.GetComponent<LevelObjData>();
            if (data != null) {
                ELevelObj levelObjType = data.m_levelObj;

                // This uses m_manager.A directly, so the projectile manager must already exist,
                // normally created by A().
                projectile = m_manager.A.Buildings.A(prefab);
                ((M) projectile).B = position;
                ((M) projectile).E = rotation;

                LJ state = projectile.B;
                state.C();
                state.get_F().set_A(EW.cgr(21265));
                // Level object type value 0 maps to XT.Chaos, and every other value maps to
                // XT.Order.
                state.State = levelObjType != 0 ? XT.Order : XT.Chaos;
                state.set_E(poolIndex);

                // The model swap runs before state.E, so state.E sees the model chosen for the
                // object's level.
                A(projectile);

                state.E(projectile);
                ((Z) projectile).C = ((Z) projectile).D;
            }
            return projectile;
        }

        /// <summary>
        /// Destructs a projectile object.
        /// </summary>
        /// <param name="projectile">The Projectile</param>
        public void B(W projectile) {
            m_battle.E(projectile);
        }

        /// <summary>
        /// Destroys a level object.
        /// </summary>
        /// <param name="levelObj">The level object</param>
        public void C(W levelObj) {
            // The duplicate check keeps D from running twice on one object in the same frame.
            // Contains scans the whole list.
            if (!m_pendingDestructions.Contains(levelObj)) {
                m_pendingDestructions.AddLast(levelObj);
            }
        }
        
        
        // Protected Methods

        /// <summary>
        /// Destructs a level object
        /// </summary>
        /// <param name="levelObj">The Level Object</param>
        protected void D(W levelObj) {
            LJ state = levelObj.B;
            state.E();

            GameObject model = ((Z) levelObj).A;

            // The model is expected to carry LevelObjData, since its replacement prefab is read
            // without a check.
            LevelObjData data = model.GetComponent<LevelObjData>();
            GameObject replacementPrefab = data.m_prfbReplaceOnDestruction;
            if (replacementPrefab != null) {
                // The replacement keeps the destroyed object's x, y and rotation, but takes its z
                // from TS.
                Vector3 position = new Vector3(((M) levelObj).B.x, ((M) levelObj).B.y, TS.SS.VP.RN.F);
                W replacement = A(replacementPrefab, EW.A(21277), position, ((M) levelObj).E);
                if (replacement != null) {
                    // The replacement inherits B from the destroyed object, read before that
                    // object is released.
                    replacement.B = levelObj.B;
                }
            }
            
            // Release happens last, after the model and data have been read for the replacement.
            m_battle.M(levelObj);
            m_manager.A.Buildings.D(levelObj);
        }
        
        /// <summary>
        /// Plays status effect consequent of melee attack.
        /// </summary>
        /// <param name="target">The target</param>
        /// <param name="prefab">The prefab to use for the status effect</param>
        /// <returns>The attached status effect</returns>
        public W A(W target, GameObject prefab) {
            W effect = m_manager.A.Buildings.A(prefab);
            A(effect);
            ((M) effect).B = ((M) target).B;
            ((M) effect).E = ((M) target).E;
            ((M) effect).Scale = EW.cgr(21281);
            effect.Color = Color.white;
            effect.B = target.B;

            LJ state = effect.B;
            state.C();
            state.E(effect);

            // The effect has already taken the target's B, and only then is the target's B reset
            // to None and the target returned to the pool. The target must not be used after this
            // call.
            target.set_B(W.U.None);
            m_manager.A.Buildings.D(target);
            return effect;
        }

        /// <summary>
        /// Plays status effect consequent of projectile attack.
        /// </summary>
        /// <param name="position">The position at which the battle effect will occur</param>
        /// <param name="prefab">The prefab to use for the status effect</param>
        /// <returns>The attached status effect</returns>
        public W A(Vector3 position, GameObject prefab) {
            W effect = m_manager.A.Buildings.A(prefab);
            A(effect);
            ((M) effect).B = position;
            ((M) effect).E = EW.cgr(21289);

            // Chaos effects are turned toward the Order mana pool when one exists. Otherwise they
            // keep the rotation set above.
            if (((Z) effect).B == ESide.Chaos) {
                W manaPool = m_manager.A.chj(ELevelObj.Castle);
                if (manaPool != null) {
                    ((M) effect).E = TS.WJ.B(position, ((M) manaPool).B);
                }

            }
            
            ((M) effect).Scale = EW.cgr(21301);
            effect.Color = Color.white;
            effect.Amount = EW.cgr(21305);

            LJ state = effect.B;
            state.C();
            state.E(effect);
            return effect;
        }
        

        /// <summary>
        /// Indicates that a Warrior has been added to the battle.
        /// </summary>
        /// <param name="warrior">The Warrior</param>
        /// <param name="delay">The delay (in seconds) until the battle is over if the creature is spawned</param>
        public void A(EWarrior warrior, float delay) {
            ESide side = ItemManager.ckc(warrior);
            // Delays accumulate per side as floats. The battle receives only the rounded value,
            // and Mathf.RoundToInt rounds halves to even: 2.5 gives 2 and 3.5 gives 4.
            A(side).A += delay;

            int roundedDelay = Mathf.RoundToInt(delay);
            m_battle.E(roundedDelay);
        }

        /// <summary>
        /// Adds to the player's EXP
        /// </summary>
        /// <param name="amount">The amount to add</param>
        public void A(int amount) {
            m_battle.F(amount);
        }

        /// <summary>
        /// Adds to the player's Warlock EXP
        /// </summary>
        /// <param name="amount">The amount to add</param>
        public void B(int amount) {
            m_battle.G(amount);
        }
        
        /// <summary>
        /// Update Level Object destructions for current frame.
        /// </summary>
        public void cjp() {
            // Modifying a LinkedList while a foreach runs over it throws
            // InvalidOperationException. D must therefore not queue further destructions, and the
            // list is cleared only after the loop.
            foreach (W levelObj in m_pendingDestructions) {
                D(levelObj);
            }
            m_pendingDestructions.Clear();
        }

        /// <summary>
        /// Adjusts the animation speeds of a warrior.
        /// </summary>
        /// <param name="warrior">The warrior</param>
        public void A(YB warrior) {
            // With no B, both multipliers are 0. Float division then gives infinity inside the
            // yield formulas rather than an exception, so every yield normalizedSpeed becomes 0
            // for a positive table value.
            float yieldMult = warrior.B == null ? 0 : warrior.B.DamageMult;

            float moveMult = warrior.B == null ? 0 : warrior.B.K / m_itemManager.D(warrior.Warrior);
            // DebugTimeMult scales movement and yield alike, and the unconditional speeds set
            // after the switch as well.
            yieldMult *= m_battle.DebugTimeMult;
            moveMult *= m_battle.DebugTimeMult;


            switch (warrior.Warrior) {
                case EWarrior.Goblin:
                    ((Z) warrior).A.animation[DW.A(13115)].speed = TS.SS.VP.TO.YN.E / 0.7F / ((M) warrior).Scale * moveMult;
                    ((Z) warrior).A.animation[DW.A(13122)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.IO.E / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13149)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.JO.E / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13176)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.KO.E / yieldMult);
                    break;
                case EWarrior.Orc:
                    ((Z) warrior).A.animation[DW.A(13115)].speed = TS.SS.VP.TO.YN.F / 0.7F / ((M) warrior).Scale * moveMult;
                    ((Z) warrior).A.animation[DW.A(13122)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.IO.F / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13149)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.JO.F / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13176)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.KO.F / yieldMult);
                    break;
                case EWarrior.Mutant:
                    ((Z) warrior).A.animation[DW.A(13115)].speed = TS.SS.VP.TO.YN.G / 0.7F / ((M) warrior).Scale * moveMult;
                    ((Z) warrior).A.animation[DW.A(13122)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.IO.G / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13149)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.JO.G / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13176)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.KO.G / yieldMult);
                    break;
                case EWarrior.Mercenary:
                    ((Z) warrior).A.animation[DW.A(13115)].speed = TS.SS.VP.TO.YN.A / 0.7F / ((M) warrior).Scale * moveMult;
                    ((Z) warrior).A.animation[DW.A(13122)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.IO.A / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13149)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.JO.A / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13176)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.KO.A / yieldMult);
                    break;
                case EWarrior.Knight:
                    ((Z) warrior).A.animation[DW.A(13115)].speed = TS.SS.VP.TO.YN.B / 0.7F / ((M) warrior).Scale * moveMult;
                    ((Z) warrior).A.animation[DW.A(13122)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.IO.B / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13149)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.JO.B / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13176)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.KO.B / yieldMult);
                    break;
                case EWarrior.Paladin:
                    ((Z) warrior).A.animation[DW.A(13115)].speed = TS.SS.VP.TO.YN.C / 0.7F / ((M) warrior).Scale * moveMult;
                    ((Z) warrior).A.animation[DW.A(13122)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.IO.C / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13149)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.JO.C / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13176)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.KO.C / yieldMult);
                    break;
                case EWarrior.ChiefPaladin:
                    ((Z) warrior).A.animation[DW.A(13115)].speed = TS.SS.VP.TO.YN.D / 0.7F / ((M) warrior).Scale * moveMult;
                    ((Z) warrior).A.animation[DW.A(13122)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.IO.D / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13149)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.JO.D / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13176)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.KO.D / yieldMult);
                    break;
                case EWarrior.SuperMutant:
                    ((Z) warrior).A.animation[DW.A(13115)].speed = TS.SS.VP.TO.YN.H / 0.7F / ((M) warrior).Scale * moveMult;
                    ((Z) warrior).A.animation[DW.A(13122)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.IO.H / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13149)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.JO.H / yieldMult);
                    ((Z) warrior).A.animation[DW.A(13176)].normalizedSpeed = 0.3F / (TS.SS.VP.TO.OO.KO.H / yieldMult);
                    break;
            }

            ((Z) warrior).A.animation[DW.A(13197)].speed = ((Z) warrior).A.animation[DW.A(13115)].speed;
            
            ((Z) warrior).A.animation[DW.A(13206)].speed = 1.0F / ((M) warrior).Scale * m_battle.DebugTimeMult;
            ((Z) warrior).A.animation[DW.A(13219)].speed = 1.0F / ((M) warrior).Scale * m_battle.DebugTimeMult;
            ((Z) warrior).A.animation[DW.A(13232)].speed = 1.0F / ((M) warrior).Scale * m_battle.DebugTimeMult * TS.SS.VP.TO.SB;
            ((Z) warrior).A.animation[DW.A(13259)].speed = 1.0F / ((M) warrior).Scale * m_battle.DebugTimeMult * TS.SS.VP.TO.SB;
        }

        /// <summary>
        /// Resets the animation speeds of a warrior.
        /// </summary>
        /// <param name="warrior">The warrior</param>
        public void B(YB warrior) {
            ((Z) warrior).A.animation[DW.A(13115)].speed = 1.0F;
            ((Z) warrior).A.animation[DW.A(13197)].speed = 1.0F;

            ((Z) warrior).A.animation[DW.A(13122)].speed = 1.0F;
            ((Z) warrior).A.animation[DW.A(13149)].speed = 1.0F;
            ((Z) warrior).A.animation[DW.A(13176)].speed = 1.0F;
            
            ((Z) warrior).A.animation[DW.A(13206)].speed = 1.0F;
            ((Z) warrior).A.animation[DW.A(13219)].speed = 1.0F;
            ((Z) warrior).A.animation[DW.A(13232)].speed = 1.0F;
            ((Z) warrior).A.animation[DW.A(13259)].speed = 1.0F;
        }

        /// <summary>
        /// Returns the number of that warrior that is alive.
        /// </summary>
        /// <param name="warrior">The type of warrior</param>
        /// <returns>The number that are alive</returns>
        public int A(EWarrior warrior) {
            // The Dictionary indexer throws KeyNotFoundException for a type not seeded above. All
            // eight warrior types are seeded.
            return m_aliveCounts[warrior];
        }

        /// <summary>
        /// Returns the number of alive warriors on a given side.
        /// </summary>
        /// <param name="side">The side ({@link ESide#Chaos ESide.Chaos} or {@link ESide#Order ESide.Order})</param>
        /// <returns>The number that are alive</returns>
        public int cjo(ESide side) {
            int count = 0;
            // SuperMutant and ChiefPaladin are never included in this count, and any other side
            // returns 0.
            switch (side) {
                case ESide.Chaos:
                    count += m_aliveCounts[EWarrior.Goblin];
                    count += m_aliveCounts[EWarrior.Orc];
                    count += m_aliveCounts[EWarrior.Mutant];
                    break;
                case ESide.Order:
                    count += m_aliveCounts[EWarrior.Mercenary];
                    count += m_aliveCounts[EWarrior.Knight];
                    count += m_aliveCounts[EWarrior.Paladin];
                    break;
            }

            return count;
        }

        /// <summary>
        /// Returns the number of spawned warriors on a given side weighted by their respective power factors.
        /// </summary>
        /// <param name="side">The side ({@link ESide#Chaos ESide.Chaos} or {@link ESide#Order ESide.Order})</param>
        /// <returns>The weighted number</returns>
        public int B(ESide side) {
            int count = 0;

            // Chaos weights: ChiefPaladin 1, Orc 3, Mutant 5. Example: 2, 1 and 1 spawned give 2 +
            // 3 + 5 = 10. Any side other than Chaos uses the Order weights, where Goblin adds
            // nothing.
            if (side == ESide.Chaos) {
                count += this.B(EWarrior.ChiefPaladin);
                count += this.B(EWarrior.Orc) * 3;
                count += this.B(EWarrior.Mutant) * 5;
            } else {
                count += this.B(EWarrior.Goblin) * 0;
                count += this.B(EWarrior.Mercenary) * 1;
                count += this.B(EWarrior.Knight) * 2;
            }

            return count;
        }

        /// <summary>
        /// Returns the number of that warrior ever fought in the level.
        /// </summary>
        /// <param name="warrior">The type of warrior</param>
        /// <returns>The number that were fought</returns>
        public int B(EWarrior warrior) {
            return m_spawnedCounts[warrior];
        }
        
        
        /// <summary>
        /// Creates a new creature including adjustments due to {@link ESpell ESpells} or other {@link EEnchantment EEnchantments}.
        /// </summary>
        /// <param name="node">The node at which the creature will be spawned</param>
        /// <param name="warrior">The type of warrior to be spawned</param>
        /// <param name="countsForBattleEnd">If true, then the warrior will be used in the decision of when to end the battle, otherwise the warrior will not be used when deciding to end the battle</param>
        /// <returns></returns>
        public EJ A(W node, EWarrior warrior, bool countsForBattleEnd) {
            EJ data = m_itemManager.A(warrior, node);
            A(node, data, countsForBattleEnd);
            return data;
        }
        
        /// <summary>
        /// As {@link A#A(W, EWarrior, bool) A}, but uses the given index.
        /// </summary>
        /// <param name="node">The node at which the creature will be spawned</param>
        /// <param name="warrior">The type of warrior to be spawned</param>
        /// <param name="index">The index that is being used.</param>
        /// <returns></returns>
        public EJ A(W node, EWarrior warrior, int index) {
            EJ data = m_itemManager.A(warrior, node, index);
            // countsForBattleEnd is true exactly when EW.A returns a nonzero value.
            A(node, data, EW.A(21585) != 0);
            return data;
        }

        /// <summary>
        /// As {@link A#A(W, EWarrior, bool) A}, but uses the given index.
        /// </summary>
        /// <param name="node">The node at which the creature will be spawned</param>
        /// <param name="warrior">The type of warrior to be spawned</param>
        /// <param name="flag">The flag passed on to the item manager</param>
        /// <param name="index">The index that is being used.</param>
        /// <returns></returns>
        public EJ A(W node, EWarrior warrior, bool flag, int index) {
            EJ data = m_itemManager.A(warrior, node, index, flag);
            A(node, data, EW.A(21589) != 0);
            return data;
        }

        /// <summary>
        /// Like the index overload, but the caller supplies countsForBattleEnd directly instead of
        /// a looked-up value.
        /// </summary>
        public EJ B(W node, EWarrior warrior, int index, bool countsForBattleEnd) {
            EJ data = m_itemManager.A(warrior, node, index);
            A(node, data, countsForBattleEnd);
            return data;
        }
        
        
        /// <summary>
        /// Creates a new creature from an existing warrior.
        /// </summary>
        /// <param name="node">The node at which the creature will be spawned</param>
        /// <param name="warrior">The warrior</param>
        /// <returns></returns>
        protected EJ A(W node, YB warrior) {
            EJ data = m_itemManager.A(warrior);
            A(node, data, EW.A(21593) != 0);
            return data;
        }

        /// <summary>
        /// Called when a Creature escapes.
        /// </summary>
        /// <param name="node">The node at which the warrior was located</param>
        /// <param name="warrior">The warrior that escapes</param>
        public void cju(W node, YB warrior) {
            // An escape puts the data in the C list without touching the alive count, unlike
            // A(node, data, false).
            EJ data = m_itemManager.A(warrior);
            node.B.get_C().A(data);
            m_battle.J(warrior);
        }
        
        /// <summary>
        /// Called when a Creature is spawned.
        /// </summary>
        /// <param name="warrior">The warrior</param>
        public void cjq(EWarrior warrior) {
            // The spawn count always rises, but the GUI is notified only for the local player's
            // side. SuperMutant and ChiefPaladin trigger no GUI call.
            m_spawnedCounts[warrior]++;
            ESide side = ItemManager.ckc(warrior);
            MenuDrawer gui = m_battle.BattleGUI;
            if (gui != null && side == m_game.SharedState.Side) {
                switch (warrior) {
                case EWarrior.Mercenary:
                case EWarrior.Goblin:
                    gui.C.D();
                    break;
                case EWarrior.Orc:
                case EWarrior.Knight:
                    gui.D.D();
                    break;
                case EWarrior.Paladin:
                case EWarrior.Mutant:
                    gui.E.D();
                    break;
                }
            }
        }
        
        /// <summary>
        /// Decrements the spawn count of the given warrior.
        /// </summary>
        /// <param name="warrior">The warrior</param>
        public void cjs(EWarrior warrior) {
            // Meant to undo a cjq for the same type. The count has no floor.
            m_spawnedCounts[warrior]--;
        }

        /// <summary>
        /// Initializes the common fields of a new creature and its source pool object.
        /// </summary>
        /// <param name="node">The node at which the creature will be spawned</param>
        /// <param name="data">The pool object of the creature</param>
        /// <param name="countsForBattleEnd">If true, then the warrior will be used in the decision of when to end the battle, otherwise the warrior will not be used when deciding to end the battle</param>
        public void A(W node, EJ data, bool countsForBattleEnd) {
            // The D list feeds the battle-end decision and the C list does not. The alive count
            // rises in both cases.
            if (countsForBattleEnd) {
                node.B.get_D().A(data);
            } else {
                node.B.get_C().A(data);
            }
            ++m_aliveCounts[data.Warrior];
        }

        /// <summary>
        /// Returns true if the given warrior is spawned at its side's mana pool.
        /// </summary>
        /// <param name="warrior">The type of warrior to be potentially spawned</param>
        /// <returns></returns>
        public bool cjr(EWarrior warrior) {
            ESide side = ItemManager.ckc(warrior);
            ELevelObj poolType = side == ESide.Chaos ? ELevelObj.MainCamp : ELevelObj.Castle;
            W manaPool = m_game.World.A.chj(poolType);
            // manaPool is dereferenced without a null check, so the side's mana pool must exist. A
            // spawn is only attempted while its C is above zero and its state is XT.Order.
            if (((Z) manaPool).C > 0.0F && manaPool.B.State == XT.Order) {
                return A(manaPool, warrior);
            }
            return false;
        }

        /// <summary>
        /// Returns true if the specified number of creatures can be spawned immediately.
        /// </summary>
        /// <param name="node">The node at which the creatures will be spawned</param>
        /// <param name="warrior">The type of warrior to be potentially spawned</param>
        /// <param name="count">The number of warriors to try to spawn</param>
        /// <returns></returns>
        public bool cjt(W node, EWarrior warrior, int count) {
            // The loop runs exactly count times, and a count of zero or less returns true without
            // spawning. A(node, warrior) as shown always returns true, so every requested warrior
            // is spawned.
            while (count-- > 0) {
                bool spawned = A(node, warrior);
                if (!spawned) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true if the specified warrior can be spawned immediately.
        /// </summary>
        /// <param name="node">The node at which the creature will be spawned</param>
        /// <param name="warrior">The type of warrior to be spawned</param>
        /// <returns></returns>
        public bool A(W node, EWarrior warrior) {
            ESide side = ItemManager.ckc(warrior);
            // The battle decides per side whether this spawn counts toward ending the battle. The
            // spawn count is raised only after registration.
            bool countsForBattleEnd = m_battle.coq(side);
            A(node, warrior, countsForBattleEnd);
            cjq(warrior);
            return true;
        }


        /// <summary>
        /// Queues a warrior that has completed its yield action.
        /// </summary>
        public void C(YB warrior) {
            // A warrior queued twice in a frame is still processed once. Contains makes each call
            // linear in the queue length.
            if (!m_yieldedWarriors.Contains(warrior)) {
                m_yieldedWarriors.AddLast(warrior);
            }
        }

		
		/// <summary>
        /// Updates the yield queues for the current frame.
        /// </summary>
        protected void A(float deltaTime) {
            foreach (YB warrior in m_yieldedWarriors) {
                OJ action = warrior.B;

                // Busy and Parry warriors skip the statistic and re-registration, but are still
                // reset, removed and returned to the pool below.
                if (action.State != OJ.V.Busy && action.State != OJ.V.Parry) {
                    ESide side = ((Z) warrior).B;
                    bool countsForBattleEnd = m_battle.coq(side);

                    if (action.I > 0.0F) {
                        m_battle.BattleStatistics.S++;
                    }
                    action.I = 0.0F;

                    if (action.Home != null) {
                        EJ data = m_itemManager.A(warrior);
                        A(action.Home, data, countsForBattleEnd);
                        m_battle.E(warrior);
                    }
                }

                ((Z) warrior).C = 0.0F;

                warrior.B.Q();
                warrior.B.Q();

                // The battle drops the warrior before it goes back to the pool, so a reused
                // instance is not still tracked by the battle.
                m_battle.K(warrior);
                m_manager.A.Warriors.DestroyWarrior(warrior);
            }

            // Cleared after the loop for the same collection rule as cjp.
            m_yieldedWarriors.Clear();
        }

        /// <summary>
        /// Adds a node with an unprocessed projectile to the projectile pool.
        /// </summary>
        /// <param name="node">The node</param>
        public void E(W node) {
            // Unlike the yield and destruction queues, this one does not check for duplicates. A
            // node added twice is processed twice by B().
            m_pendingProjectiles.AddLast(node);
        }
        
        /// <summary>
        /// Initializes the position and orientation of a Combatant
        /// </summary>
        /// <param name="data">The Pool Object Data of the Combatant</param>
        /// <param name="position">The position at which the creature will be spawned</param>
        /// <param name="laneBase">The position of the base of the node's lane</param>
        /// <returns>The attached gameobject</returns>
        protected YB A(EJ data, Vector3 position, Vector3 laneBase) {
            YB warrior = m_manager.A.Warriors.CreateWarrior(data.Warrior);
            ((Z) warrior).D = data.MaxHealth;
            ((Z) warrior).C = data.Health;
            warrior.Radius = ItemManager.K(data.Warrior);
            ((Z) warrior).E = m_itemManager.E(data.Warrior);
            warrior.Warrior = data.Warrior;
            // A(YB) switches on warrior.B, so the type must be set before animation speeds are
            // computed.
            A(warrior);
            ((M) warrior).B = position;

            OJ action = warrior.B;
            action.Home = data.Owner;
            ((MJ) action).Index = data.Index;
            ((MJ) action).Count = data.Count;
            ((MJ) action).set_E(data.Level);
            action.DamageMult = data.DamageMult;
            action.HealthMult = data.HealthMult;
            action.ScaleMult = data.ScaleMult;
            action.H = data.HealAtHome;
            action.J();
            action.P();

            action.C(laneBase, EW.cgr(21677));
            action.I = data.Carried;
            // C is true exactly when the action has no D.
            action.Forced = action.Home == null;

            // Goblins and Mercenaries always drop D, force C to true and rerun J, whatever the
            // data said.
            if (data.Warrior == EWarrior.Goblin || data.Warrior == EWarrior.Mercenary) {
                action.Home = null;
                action.Forced = true;
                action.J();
                warrior.set_B(true);
                warrior.F = true;
            }

            return warrior;
        }

        /// <summary>
        /// Initializes the damage or yield action of a projectile based on its source's attributes
        /// </summary>
        /// <param name="projectile">The projectile</param>
        protected void F(W projectile) {
            EJ data = projectile.B.get_D().A();

            if (data == null) {
                return;
            }
            ESide side = ItemManager.ckc(data.Warrior);
            ELevelObj poolType = side == ESide.Chaos ? ELevelObj.MainCamp : ELevelObj.Castle;
            W manaPool = m_game.World.A.chj(poolType);
            // Without a live mana pool of the projectile's side in state XT.Order, the projectile
            // spawns nothing.
            if (manaPool == null || ((Z) manaPool).C <= 0.0F || manaPool.B.State != XT.Order) {
                return;
            }
            Z target = m_battle.E(((M) projectile).B, side, null, data.Owner == null);
            if (projectile.Weapon == EWeapon.Melee) {
                // The angle is the fraction TS.VJ.A of a full turn. Example: 0.25 gives pi/2, so
                // the offset direction is (sin, cos) = (1, 0).
                float angle = TS.VJ.A * 2.0F * 3.14159274F;
                // The spawn ring radius is the projectile's B plus the warrior's K. The non-melee
                // branch below uses only half of K.
                float radius = ((Z) projectile).Radius + ItemManager.K(data.Warrior);
                Vector3 spawnPosition = ((M) projectile).B + new Vector3(Mathf.Sin(angle), Mathf.Cos(angle), EW.cgr(21737)) * radius;
                YB warrior = A(data, spawnPosition, ((M) projectile).B);
                if (data.Flag) {
                    warrior.F = true;
                }
                OJ action = warrior.B;
                action.Healthy = true;

                if (m_game.SharedState.Side == ESide.Chaos) {
                    m_battle.BattleStatistics.Q++;
                    m_battle.E(UU.OrderDailyTask, EW.A(21761));
                }
                if (((Z) projectile).C > 0.0F && (ELevelObjAction)projectile.B.State == ELevelObjAction.Seek) {
                    action.G(projectile);
                    action.S();
                } else if (target != null) {
                    action.D(target);
                    action.S();
                    action.N();
                } else {
                    action.R();
                }
			} else {
				// The alive count drops before the angle lookup, so the NK table is indexed by the
				// count without this warrior. Example: with 3 alive before, entry 2 is used. With
				// no target, the A call below adds it back, so the net change is zero. When a
				// target exists, the count stays lowered here.
				m_aliveCounts[data.Warrior]--;
                if (target == null) {
                    A(projectile, data, true);
                } else {
                    float angle;
                    // Intros, and the case where E() holds, use fixed per-side angles so
                    // placements repeat. Otherwise the angle comes from TS.VJ.A as in the melee
                    // branch.
                    if (m_battle.E() || m_battle.HasBattleIntro) {
                        int aliveCount = m_aliveCounts[data.Warrior];
                        // Table entries are in degrees and 0.01745329 converts them to radians.
                        // Example: 90 becomes 1.5708.
                        angle = (side == ESide.Chaos ? TS.SS.NK.B[aliveCount] : TS.SS.NK.A[aliveCount]) * 0.01745329f;
                    } else {
                        angle = TS.VJ.A * 2.0F * 3.14159274F;
                    }
                    Vector3 spawnPosition = ((M) projectile).B + new Vector3(Mathf.Sin(angle), Mathf.Cos(angle), EW.cgr(21797)) * (((Z) projectile).Radius + ItemManager.K(data.Warrior) / 2.0F);
                    YB warrior = A(data, spawnPosition, ((M) target).B);
                    OJ action = warrior.B;
                    ((Z) warrior).C = Mathf.Min(((Z) warrior).C + ((Z) warrior).D * TS.SS.VP.TO.V, ((Z) warrior).D);
                    if (((Z) warrior).C == ((Z) warrior).D) {
                        action.Healthy = true;
                    }
                    action.D(target);
                    action.S();
                    action.N();
                    
                    // For a depleted or non-seeking projectile, the action target is dropped. The
                    // spawn count is lowered only if a target was actually set, so each warrior is
                    // uncounted at most once.
                    if (((Z) projectile).C <= 0.0F || (ELevelObjAction)projectile.B.State != ELevelObjAction.Seek) {
                        action.Forced = false;
                        if (action.Home != null) {
                            action.Home = null;
                            cjs(warrior.Warrior);
                        }
                    }
                    // Motivation grows by the warrior's C after the cap above. Because it reads
                    // the warrior's own side, spawns from either side feed their own entry.
                    RG motivation = A(((Z) warrior).B);
                    motivation.B += ((Z) warrior).C;
                }
			}
        }


        /// <summary>
        /// Updates the damage or yield action of all projectiles for the current frame.
        /// </summary>
        protected void B() {
            // BattleGUI is used without a null check here, unlike cjq, so it must exist whenever
            // projectiles are pending.
            foreach (W projectile in m_pendingProjectiles) {
                F(projectile);
                m_battle.BattleGUI.get_A().E();
            }
            // Cleared after the loop so nodes queued during the frame are each handled once.
            m_pendingProjectiles.Clear();
        }

        
        /// <summary>
        /// Spawns a warrior at the given position.
        /// </summary>
        /// <param name="warrior">The warrior type</param>
        /// <param name="position">The position at which the creature is spawned</param>
        /// <returns>The warrior</returns>
        public YB A(EWarrior warrior, Vector3 position) {
            // The creature data is taken from the side's mana pool even when the warrior spawns at
            // an arbitrary position.
            ESide side = ItemManager.ckc(warrior);
            W manaPool = side == ESide.Chaos ? m_game.World.A.chj(ELevelObj.MainCamp) : m_game.World.A.chj(ELevelObj.Castle);
            EJ data = m_itemManager.A(warrior, manaPool);
            Z target = m_battle.E(position, side, null, data.Owner == null);

            YB spawned = null;
            if (target != null) {
                spawned = A(data, position, ((M) target).B);
                OJ action = spawned.B;
                action.D(target);
                action.S();
                action.N();
            } else {
                // With no target, the lane base is Vector3.zero and the warrior starts idle
                // instead of attacking.
                spawned = A(data, position, Vector3.zero);
                OJ idleAction = spawned.B;
                idleAction.R();
                idleAction.N();
            }
            return spawned;
        }
        
        /// <summary>
        /// Processes the yielded warriors and pending projectiles of the current frame.
        /// </summary>
        /// <param name="deltaTime">The amount of time passed since last frame</param>
        public void B(float deltaTime) {
            // Yields are resolved before projectiles within each frame.
            A(deltaTime);
            B();
        }
    }
    
    
    
    /// <summary>
    /// The Class containing pending Enchantment Requests.
    /// </summary>
    public sealed class XG
    {
        /// <summary>
        /// The class containing information regarding the Universal, Level Object Enchantment Request
        /// </summary>
        public sealed class TG
        {
            /// <summary>
			/// The request slot
			/// </summary>
            public MarketplaceItem A;

            /// <summary>
            /// The castle node
            /// </summary>
            public W aro;

            /// <summary>
            /// The type of level object
            /// </summary>
            public ELevelObj arp;

            /// <summary>
            /// A constructor for the Level Object Enchantment Request class
            /// </summary>
			/// <param name="slot">The request slot</param>
            /// <param name="node">The castle node</param>
            /// <param name="levelObj">The type of level object</param>
            public TG(MarketplaceItem slot, W node, ELevelObj levelObj) {
                A = slot;
                this.aro = node;
                this.arp = levelObj;
                // The flag is static, so building any request marks a request pending for every
                // XG, even before it is stored in a field.
                XG.s_requestPending = true;
            }
        }
        
        /// <summary>
        /// The class containing information regarding the Universal, Level Object Enchantment Request
        /// </summary>
        public sealed class UG
        {
            /// <summary>
			/// The request slot
			/// </summary>
            public MarketplaceItem A;

            /// <summary>
            /// The position to create the effect
            /// </summary>
            public Vector3 arq;

            /// <summary>
            /// The castle node the spell is targeting.
            /// </summary>
            public W arr;

            /// <summary>
            /// A constructor for the Level Object Enchantment Request class
            /// </summary>
			/// <param name="slot">The request slot</param>
            /// <param name="position">The position to create the effect</param>
            /// <param name="target">The target castle node</param>
            public UG(MarketplaceItem slot, Vector3 position, W target) {
                A = slot;
                this.arq = position;
                this.arr = target;
                // Same static flag as the other request types.
                XG.s_requestPending = true;
            }
        }


        /// <summary>
        /// The class containing information regarding the Weapon Enchantment Request
        /// </summary>
        public sealed class VG
        {
            /// <summary>
			/// The request slot.
			/// </summary>
            public MarketplaceItem A;
			
            /// <summary>
            /// The weapon enchantment for the missile
            /// </summary>
            public EEnchantment ars;
			
            /// <summary>
            /// The position to create the missile
            /// </summary>
            public Vector3 art;

            /// <summary>
            /// A constructor for the Weapon Enchantment Request class
            /// </summary>
			/// <param name="slot">The request slot</param>
            /// <param name="enchantment">The weapon enchantment for the missile</param>
            /// <param name="position">The position to create the missile</param>
            public VG(MarketplaceItem slot, EEnchantment enchantment, Vector3 position) {
                A = slot;
                ars = enchantment;
                art = position;
                XG.s_requestPending = true;
            }
        }


        /// <summary>
        /// The class containing information regarding the Magic Dust Enchantment Request
        /// </summary>
        public sealed class WG
        {
            /// <summary>
			/// The request slot.
			/// </summary>
            public MarketplaceItem A;

            /// <summary>
            /// The weapon enchantment for the missile
            /// </summary>
            public EEnchantment aru;
		
            /// <summary>
            /// The position to create the missile
            /// </summary>
            public Vector3 arv;

            /// <summary>
            /// A constructor for the Magic Dust Enchantment Request class
            /// </summary>
			/// <param name="slot">The request slot</param>
            /// <param name="position">The position to create the missile</param>
            public WG(MarketplaceItem slot, Vector3 position) {
                A = slot;
                arv = position;
                XG.s_requestPending = true;
            }
        }

		// Public Fields

        /// <summary>
        /// The Level Object Enchantment Request
        /// </summary>
        public TG LevelObjRequest;

        /// <summary>
        /// The targeted Level Object Enchantment Request
        /// </summary>
        public UG ark;

        /// <summary>
        /// The Weapon Enchantment Request
        /// </summary>
        public VG arl;

        /// <summary>
        /// The Magic Dust Enchantment Request
        /// </summary>
        public WG arm;

		// Private Fields
		
        /// <summary>
        /// Indicates that a request has been created.
        /// </summary>
        protected static bool s_requestPending = false;

        /// <summary>
        /// Per instance, unlike the static request flag.
        /// </summary>
        protected bool m_flag;

		
		// Public Properties 
        
        /// <summary>
        /// Indicates that a request has been created.
        /// </summary>
        public bool A 
        {
			// Reads and writes the static flag shared by all instances.
			get { return s_requestPending; }
			set { s_requestPending = value; }
		}
		
        public bool B 
        {
			get { return this.m_flag; }
			set { this.m_flag = value; }
		}
	}
	
	
	
	/// <summary>
    /// The class containing information regarding the Starting Material Enchantment Request
    /// </summary>
    public sealed class PurchaseNotification
    {
        /// <summary>
        /// The reason the request for the starting material enchantment was generated.
        /// </summary>
        public enum EReason
        {
            /// <summary>
            /// The player gave some in-game currency of a particular type to another player.
            /// </summary>
            Gift,
            
            /// <summary>
            /// The player purchased some in-game currency.
            /// </summary>
            Purchase,
            
            /// <summary>
            /// The player was awarded in-game currency by a special offer.
            /// </summary>
            SpecialOffer,
        }
        
        
		// Public Fields
		
		/// <summary>
		/// The starting material request flag.
		/// </summary>
		public EReason A;
		
		/// <summary>
		/// The amount of material to give the player after the battle is over.
		/// </summary>
		public int arw;
		
		/// <summary>
		/// The type of material to give the player after the battle is over.
		/// </summary>
		public ECurrency arx;

		/// <summary>
		/// The name of the giftee.
		/// </summary>
		public string ary;
    }
}

public partial class fc_ui : UnityEngine.MonoBehaviour
{
    internal sealed partial class DisplayWaveStringGenerator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// The generator keeps these arguments only to hand them to a new enumerator; it holds no
        /// progress of its own.
        /// </summary>
        internal string waveString;
        internal float stringDisplayTime;
        internal string excel;
        internal bool canCancel;
        internal fc_ui self_;

        public DisplayWaveStringGenerator(string waveString, float stringDisplayTime, string excel, bool canCancel, fc_ui self_)
        {
            this.waveString = waveString;
            this.stringDisplayTime = stringDisplayTime;
            this.excel = excel;
            this.canCancel = canCancel;
            this.self_ = self_;
        }

        /// <summary>
        /// Each call builds a fresh enumerator from the stored arguments, so enumerating the same
        /// generator again replays the whole display from the start instead of resuming it.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new fc_ui.DisplayWaveStringGenerator.DisplayWaveStringEnumerator(this.waveString, this.stringDisplayTime, this.excel, this.canCancel, this.self_);
        }

        [System.Serializable]
        internal sealed class DisplayWaveStringEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Values the body needs across yields are kept as fields, because MoveNext returns
            /// between frames and its locals would be lost.
            /// </summary>
            internal UIButton buttonScript;
            internal string color;
            /// <summary>
            /// Despite the name, this holds the time the wait began; the string is hidden once the
            /// level clock reaches this plus stringDisplayTime.
            /// </summary>
            internal float expireTime;
            internal int excelOffset;
            internal UnityEngine.Vector3 excelPos;
            internal int noExcelOffset;
            internal UnityEngine.Vector3 noExcelPos;
            internal string waveString;
            internal float stringDisplayTime;
            internal string excel;
            internal bool canCancel;
            internal fc_ui self_;

            public DisplayWaveStringEnumerator(string waveString, float stringDisplayTime, string excel, bool canCancel, fc_ui self_)
            {
                this.waveString = waveString;
                this.stringDisplayTime = stringDisplayTime;
                this.excel = excel;
                this.canCancel = canCancel;
                this.self_ = self_;
            }

            /// <summary>
            /// Runs the popup as a frame-by-frame coroutine: the first call sets up and shows the
            /// string, calls in state 2 only test the timeout, and state 1 means finished.
            /// </summary>
            public override bool MoveNext()
            {
                // Any state other than 1 or 2, which includes the first call, falls through to the
                // setup branch; state 2 skips setup and goes straight to the timeout test below.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        @global.DebugLog("kickoff display wave string", 4);
                        self_.mainloopScript.PlayUISound(uiSound.MENU_POPUP);
                        self_.waveStringRootGameObject.SetActiveRecursively(true);
                        // All parts are hidden first, so the string is never drawn at its old
                        // position while the text and offset below are being changed.
                        self_.waveStringGameObject.renderer.enabled = false;
                        self_.waveStringBGCenterGameObject.renderer.enabled = false;
                        self_.waveStringXGameObject.renderer.enabled = false;
                        self_.waveStringExclGameObject.renderer.enabled = false;
                        self_.waveStringScript.Text = waveString;
                        // A non-empty excel value makes room for the icon by moving the text to x
                        // 50, and otherwise the text goes back to x 0. Only x changes; the old y
                        // and z are kept.
                        if (!(string.IsNullOrEmpty(excel)))
                        {
                            excelOffset = 50;
                            excelPos = self_.waveStringGameObject.transform.localPosition;
                            excelPos.x = excelOffset;
                            self_.waveStringGameObject.transform.localPosition = excelPos;
                        }
                        else
                        {
                            noExcelOffset = 0;
                            noExcelPos = self_.waveStringGameObject.transform.localPosition;
                            noExcelPos.x = noExcelOffset;
                            self_.waveStringGameObject.transform.localPosition = noExcelPos;
                        }
                        self_.waveStringGameObject.renderer.enabled = true;
                        self_.waveStringBGCenterGameObject.renderer.enabled = true;
                        // The close mark is shown only when the popup can be cancelled, and the
                        // hide step below checks the same flag.
                        if (canCancel)
                            self_.waveStringXGameObject.renderer.enabled = true;
                        if (!(string.IsNullOrEmpty(excel)))
                        {
                            self_.waveStringExclGameObject.renderer.enabled = true;
                            buttonScript = ((UIButton)self_.waveStringExclGameObject.GetComponent(typeof(UIButton)));
                            // Only gold, red and blue set a color; any other non-empty value still
                            // shows the icon but leaves the button's color as it was.
                            color = excel;
                            if (color == "gold")
                                buttonScript.SetColor(new UnityEngine.Color(1, 0.83f, 0));
                            else if (color == "red")
                                buttonScript.SetColor(new UnityEngine.Color(1, 0.25f, 0.25f));
                            else if (color == "blue")
                                buttonScript.SetColor(new UnityEngine.Color(0.25f, 0.25f, 1));
                        }
                        @global.DebugLog("waiting for timeout " + stringDisplayTime, 4);
                        // The clock is read after setup, so the display time counts from when the
                        // string becomes visible.
                        expireTime = UnityEngine.Time.timeSinceLevelLoad;
                        // Other code can clear this flag to end the display before the timeout;
                        // the check below reads it on every frame.
                        self_.waveStringActive = true;
                        break;
                }
                // Keeps yielding null, one frame at a time, until the time is up or the flag is
                // cleared. Example: if setup ran at 12.0 s with a 3 s display, the first frame at
                // or past 15.0 s hides the string. A display time of zero or less hides it on the
                // first call.
                if (!(UnityEngine.Time.timeSinceLevelLoad >= expireTime + stringDisplayTime) && self_.waveStringActive)
                {
                    return YieldDefault(2);
                }
                // Hiding mirrors showing: the X and the icon are turned off only under the same
                // conditions that turned them on, and then the whole root is deactivated.
                self_.waveStringActive = false;
                self_.waveStringScript.Text = string.Empty;
                self_.waveStringGameObject.renderer.enabled = false;
                self_.waveStringBGCenterGameObject.renderer.enabled = false;
                if (canCancel)
                    self_.waveStringXGameObject.renderer.enabled = false;
                if (!(string.IsNullOrEmpty(excel)))
                    self_.waveStringExclGameObject.renderer.enabled = false;
                self_.waveStringRootGameObject.SetActiveRecursively(false);
                // Sets state 1, so any later MoveNext returns false at once.
                YieldDefault(1);
                return false;
            }
        }
    }

    [System.Serializable]
    internal sealed class InGameWeaponSlotsLockGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal fc_ui self_;

        public InGameWeaponSlotsLockGenerator(fc_ui self_)
        {
            this.self_ = self_;
        }

        /// <summary>
        /// Each call returns a new enumerator bound to the same fc_ui instance, starting again from
        /// setup.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new fc_ui.InGameWeaponSlotsLockGenerator.InGameWeaponSlotsLockEnumerator(this.self_);
        }

        [System.Serializable]
        internal sealed class InGameWeaponSlotsLockEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal fc_ui self_;

            public InGameWeaponSlotsLockEnumerator(fc_ui self_)
            {
                this.self_ = self_;
            }

            /// <summary>
            /// The first call switches the screen to the store layout. With no super charges it
            /// then waits half a second, selects tab 3 and its first item, and flashes the super UI
            /// out, taking two more resumes to finish.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Reached only when there were no super charges at setup, after the
                        // half-second wait.
                        self_.activeTab = 3;
                        self_.StartCoroutine_Auto(self_.UpdateListView());
                        // Reading item 0 is put off to state 3, after the end-of-frame wait,
                        // rather than done in the same step that starts the list update.
                        return Yield(3, new UnityEngine.WaitForEndOfFrame());
                    case 3:
                        // Selects the first entry of the third scroll list for tab 3 and starts
                        // the super flash-out, then ends the coroutine.
                        self_.SwitchToSelectedIcon(self_.scrollList03.GetItem(0), 3);
                        self_.StartCoroutine_Auto(self_.SuperUI_Update(inGameWeaponSlotSuperEnum.FLASHOUT));
                        YieldDefault(1);
                        return false;
                }
                // Setup order: the other panels and the stage-over screen are turned off before
                // the store background, ammo counters and weapon drop areas are turned on.
                self_.GreeWidgetScreenPlacement();
                self_.mainloopScript.PlayUISound(uiSound.MENU_POPUP);
                // Clears the new_store pref through the shared pref setter.
                @global.SetAllPrefs("new_store", 0);
                self_.cancelBuildPanelEffects = false;
                self_.InGameWeaponSlots_Off();
                self_.StageOverScreen_Off();
                self_.inGameWeaponSlotP201Ammo.gameObject.active = true;
                self_.inGameWeaponSlotP202Ammo.gameObject.active = true;
                self_.storeBackgrond.SetActiveRecursively(true);
                self_.weaponDropP1GO.SetActiveRecursively(true);
                self_.weaponDropP2GO.SetActiveRecursively(true);
                self_.BuildPanel_UpdateGold();
                self_.InGameMenuButton_Off();
                self_.ListButtons_On();
                self_.PlayButtonOn_On(false);
                // Super is marked available and its UI is shown before the charge count is
                // checked.
                self_.mainloopScript.superAvailable = true;
                self_.SuperUI_On();
                // With any charges the coroutine ends here, and the tab switch and flash-out never
                // run; with none it waits 0.5 s in state 2.
                if (self_.mainloopScript.superCharges > 0)
                {
                    YieldDefault(1);
                    return false;
                }
                return Yield(2, new UnityEngine.WaitForSeconds(0.5f));
            }
        }
    }

    [System.Serializable]
    internal sealed partial class StageOverScreenGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal location locationType;
        internal locationProgression myStage;
        internal int currentTime;
        internal int timeToBeat;
        internal int fortHealth;
        internal int fortMaxHealth;
        internal int specialStageBonus;
        internal bool allowCompleteBonuses;
        internal fc_ui self_;

        /// <summary>
        /// fortMaxHealth must not be zero, because both the health percent text and the fort bonus
        /// divide by it.
        /// </summary>
        public StageOverScreenGenerator(location locationType, locationProgression myStage, int currentTime, int timeToBeat, int fortHealth, int fortMaxHealth, int specialStageBonus, bool allowCompleteBonuses, fc_ui self_)
        {
            this.locationType = locationType;
            this.myStage = myStage;
            this.currentTime = currentTime;
            this.timeToBeat = timeToBeat;
            this.fortHealth = fortHealth;
            this.fortMaxHealth = fortMaxHealth;
            this.specialStageBonus = specialStageBonus;
            this.allowCompleteBonuses = allowCompleteBonuses;
            this.self_ = self_;
        }

        /// <summary>
        /// Each call returns a fresh enumerator, so the results screen runs again from the start
        /// with the stored figures.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new fc_ui.StageOverScreenGenerator.StageOverScreenEnumerator(this.locationType, this.myStage, this.currentTime, this.timeToBeat, this.fortHealth, this.fortMaxHealth, this.specialStageBonus, this.allowCompleteBonuses, this.self_);
        }

        [System.Serializable]
        internal sealed partial class StageOverScreenEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            /// <summary>
            /// These fields keep the bonus figures and the count-up progress between frames,
            /// because MoveNext returns after each step.
            /// </summary>
            internal string locationName;
            internal int instructionsWaitTime;
            internal bool forceShow;
            internal int bonusAccumulator;
            internal int specialAchievementBonusAmount;
            internal int speedBonusAmount;
            internal int fortHealthBonusAmount;
            internal int specialStageBonusAmount;
            internal int goldBonus;
            internal int countedBonus;
            internal int countedGold;
            internal float alpha1;
            internal UnityEngine.Color color1;
            internal float alpha2;
            internal UnityEngine.Color color2;
            internal float alpha3;
            internal UnityEngine.Color color3;
            internal float alpha4;
            internal UnityEngine.Color color4;
            internal float alpha5;
            internal UnityEngine.Color color5;
            internal float alpha6;
            internal UnityEngine.Color color6;
            internal float alpha7;
            internal UnityEngine.Color color7;
            internal float alpha8;
            internal UnityEngine.Color color8;
            internal float alpha9;
            internal UnityEngine.Color color9;
            internal float alpha10;
            internal UnityEngine.Color color10;
            internal float alpha11;
            internal UnityEngine.Color color11;
            internal float alpha12;
            internal UnityEngine.Color color12;
            internal location locationType;
            internal locationProgression myStage;
            internal int currentTime;
            internal int timeToBeat;
            internal int fortHealth;
            internal int fortMaxHealth;
            internal int specialStageBonus;
            internal bool allowCompleteBonuses;
            internal fc_ui self_;

            public StageOverScreenEnumerator(location locationType, locationProgression myStage, int currentTime, int timeToBeat, int fortHealth, int fortMaxHealth, int specialStageBonus, bool allowCompleteBonuses, fc_ui self_)
            {
                this.locationType = locationType;
                this.myStage = myStage;
                this.currentTime = currentTime;
                this.timeToBeat = timeToBeat;
                this.fortHealth = fortHealth;
                this.fortMaxHealth = fortMaxHealth;
                this.specialStageBonus = specialStageBonus;
                this.allowCompleteBonuses = allowCompleteBonuses;
                this.self_ = self_;
            }

            /// <summary>
            /// Shows the stage results, works out the bonuses, counts their total up over a few
            /// frames, then banks it as gold and shows the result buttons.
            /// </summary>
            public override bool MoveNext()
            {
                // State 2 resumes the count-up, state 1 means finished, and any other state, as on
                // the first call, runs the setup.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        // The result buttons stay hidden while the total counts up, and come back
                        // only once the gold is banked.
                        self_.stageOverGO.SetActiveRecursively(true);
                        self_.resultContinueButton.SetActiveRecursively(false);
                        self_.resultRetryButton.SetActiveRecursively(false);
                        self_.resultExitButton.SetActiveRecursively(false);
                        self_.resultLeaderboardButton.SetActiveRecursively(false);
                        locationName = @global.GetLocationID(locationType);
                        self_.sotitleText.Text = locationName + " " + myStage;
                        // Times are in seconds and shown as minutes with zero-padded seconds, so
                        // 125 gives 2:05.
                        self_.soTimeBonusTimeText.Text = (currentTime / 60) + ":" + (currentTime % 60).ToString("00");
                        self_.soTimeBonusTimeToBeatText.Text = (timeToBeat / 60) + ":" + (timeToBeat % 60).ToString("00");
                        // The percent is an integer and is truncated: 37 of 50 health gives 3700 /
                        // 50 = 74%.
                        self_.soFortHealthRemainingText.Text = (fortHealth * 100 / fortMaxHealth) + "%";
                        speedBonusAmount = 0;
                        fortHealthBonusAmount = 0;
                        specialAchievementBonusAmount = 0;
                        self_.soPerfectFortWon = soIconType.NONE;
                        // The speed, fort and perfect-fort bonuses are paid only for a completed
                        // stage; the special-stage bonus always is.
                        if (allowCompleteBonuses)
                        {
                            // Each second under the target is worth one gold: a target of 180 and
                            // a time of 125 give 55, and a slower run gives 0 rather than a
                            // negative.
                            speedBonusAmount = System.Math.Max(0, timeToBeat - currentTime);
                            fortHealthBonusAmount = fortHealth * 100 / fortMaxHealth;
                            // A perfect fort pays the fort bonus a second time as the achievement
                            // bonus, so full health earns 100 + 100.
                            if (fortHealth == fortMaxHealth)
                            {
                                specialAchievementBonusAmount = fortHealthBonusAmount;
                                self_.soPerfectFortWon = soIconType.WON;
                            }
                        }
                        specialStageBonusAmount = specialStageBonus;
                        // The boss icon is earned by any positive special-stage bonus, whether or
                        // not the complete bonuses were allowed.
                        self_.soBossWon = specialStageBonusAmount > 0 ? soIconType.WON : soIconType.NONE;
                        self_.soPerfectFortWonIcon.gameObject.active = self_.soPerfectFortWon != soIconType.NONE;
                        self_.soBossWonIcon.gameObject.active = self_.soBossWon != soIconType.NONE;
                        self_.soTimeBonusBonusText.Text = speedBonusAmount.ToString();
                        self_.soFortBonusBonusText.Text = fortHealthBonusAmount.ToString();
                        self_.soPerfectFortBonusBonusText.Text = specialAchievementBonusAmount.ToString();
                        self_.soBossBonusBonusText.Text = specialStageBonusAmount.ToString();
                        goldBonus = speedBonusAmount + fortHealthBonusAmount + specialAchievementBonusAmount + specialStageBonusAmount;
                        countedBonus = 0;
                        // The step is a tenth of the total, rounded up. For 55 + 100 + 100 + 0 =
                        // 255 the step is 26, so the text reads 0, 26, 52 … 234 and then 255. A
                        // total of 0 gives a step of 0 and skips the count.
                        bonusAccumulator = UnityEngine.Mathf.CeilToInt(goldBonus / 10f);
                        break;
                }
                // The total counts up in ten steps, one a frame.
                self_.soTotalBonusBonusText.Text = countedBonus.ToString();
                if (countedBonus < goldBonus)
                {
                    // Min clamps the last step so the count lands exactly on the total; the text
                    // shows the new value on the next call.
                    countedBonus = System.Math.Min(goldBonus, countedBonus + bonusAccumulator);
                    return YieldDefault(2);
                }
                // Runs on the call that first shows the full total, adding the bonus to both the
                // stored gold and the all-time earnings.
                @global.SetAllPrefs("total_gold", UnityEngine.PlayerPrefs.GetInt("total_gold") + goldBonus);
                @global.SetAllPrefs("alltime_gold_earned", UnityEngine.PlayerPrefs.GetInt("alltime_gold_earned") + goldBonus);
                // Called after saving, so the gold readout shows the new total.
                self_.BuildPanel_UpdateGold();
                // Set on every pass through this screen, whether or not the complete bonuses were
                // allowed.
                self_.stageSuccess = true;
                self_.stageJustCompleted = myStage;
                self_.resultContinueButton.SetActiveRecursively(true);
                self_.resultRetryButton.SetActiveRecursively(true);
                self_.resultExitButton.SetActiveRecursively(true);
                self_.resultLeaderboardButton.SetActiveRecursively(true);
                // Sets state 1, so later calls return false.
                YieldDefault(1);
                return false;
            }
        }
    }
}

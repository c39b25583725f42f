/*
 * Runs one tutorial as an ordered list of steps. startTutorial copies the steps into a queue; each
 * step is shown through the updateTutorial event and pointer GUI events, then advanced by next
 * with a condition from the game or UI. A step may enter a trying state, where the player must
 * perform the step's action. Once that action is reported, Update waits out the step's completion
 * delay and then moves on. When the queue runs out, endOfTutorial fires.
 */
using System;
using System.Collections.Generic;
using GameUI;
using LostEmpire.GameLogic.Tutorials;


namespace LostEmpire.GameLogic.Tutorials
{
    class Tutorial
    {
        private string title;
        private List<TutorialData> tutorialDataList;
        private TutorialData currentTutorialData;
        private Queue<TutorialData> tutorialQueue;
        private bool isTrying;
        private bool done;
        /// <summary>
        /// Seconds counted by Update after the current step is done; reset to 0 when the step is
        /// left.
        /// </summary>
        private float secondsSinceDone;

        public delegate void newTutorialData(TutorialData data, bool isTrying);
        public event newTutorialData updateTutorial;

        public delegate void status();
        public event status endOfTutorial;

        public Tutorial(string title){
            this.title = title;
            tutorialDataList = new List<TutorialData>();
        }

        public string Title{
            get { return title; }
        }

        /// <summary>
        /// Both events are invoked without a null check, so they need subscribers before this call.
        /// </summary>
        public void startTutorial(){
            tutorialQueue = new Queue<TutorialData>(tutorialDataList);
            next();
        }

        /// <summary>
        /// Example: a completionDelay of 2 with 0.5 s frames reaches 2 after four frames and
        /// exceeds it on the fifth. That calls next(none), which takes the last branch because
        /// secondsSinceDone exceeds the delay.
        /// </summary>
        public void Update(Pollux.MDXEngine.GameTime gameTime){
            if(done){
                secondsSinceDone += gameTime.ElapsedTime;
                if(secondsSinceDone > currentTutorialData.completionDelay){
                    next(TutorialNextConditions.none);
                }
            }
        }

        /// <summary>
        /// Dequeues until it finds a step whose requirement is met, skipping the others; a
        /// pointAtType of 0 turns the GUI pointer off. Returns false once the queue is empty, after
        /// raising endOfTutorial.
        /// </summary>
        private bool next(){
            if(tutorialQueue == null) return false;

            if (tutorialQueue.Count > 0){
                currentTutorialData = tutorialQueue.Dequeue();

                if(GameData.tutorialManager.GetRequirements()[currentTutorialData.requirement]){
               
                    updateTutorial(currentTutorialData, isTrying);

                    if(currentTutorialData.pointAtType != 0){
                        GameData.gameEventsManager.RaiseEvent(GameEvents.guiPointerActivate, currentTutorialData.pointAtType);
                    }else{
                        GameData.gameEventsManager.RaiseEvent(GameEvents.guiPointerDeactivate, null);
                    }

                    return true;
                }else{
                    return next();
                }
            }else{
                endOfTutorial();
                return false;
            }
        }

        /// <summary>
        /// Three cases, checked in order. The next button on a step that needs an action switches
        /// to trying. In trying mode, the step's own condition marks it done. Skip, an elapsed
        /// delay, or the next button on a button step advances. A new step whose main text starts
        /// with "*" begins directly in trying mode.
        /// </summary>
        public bool next(TutorialNextConditions nextCondition){
            if(currentTutorialData.nextCondition != TutorialNextConditions.nextbutton && nextCondition == TutorialNextConditions.nextbutton && !isTrying){
                isTrying = true;
                updateTutorial(currentTutorialData, isTrying);
            } else if(isTrying && !done && currentTutorialData.nextCondition == nextCondition && currentTutorialData.nextCondition != TutorialNextConditions.nextbutton){
                done = true;
            } else if(nextCondition == TutorialNextConditions.skip || secondsSinceDone > currentTutorialData.completionDelay || (currentTutorialData.nextCondition == TutorialNextConditions.nextbutton && nextCondition == TutorialNextConditions.nextbutton)) {
                done = false;
                secondsSinceDone = 0;
                bool success = next();

                if(success && !currentTutorialData.mainText.StartsWith("*")){
                    isTrying = false;
                } else if(success){
                    isTrying = true;
                }
        
                if(success) updateTutorial(currentTutorialData, isTrying);
                return success;
            }
            return false;
        }

        public TutorialData CurrentTutorialData{
            get { return currentTutorialData; }
        }

        public void addTutorialData(TutorialData tutorialData){
            tutorialDataList.Add(tutorialData);
        }
    }
}

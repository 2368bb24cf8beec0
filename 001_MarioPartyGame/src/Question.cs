/*
 * Runs a multiple-choice quiz inside a 3D game screen. Questions come from an XML file grouped by
 * category, and four answer boxes slide in, are picked either by a human with the triggers and A
 * button or at random by a lone computer player, and then slide out. Intialize loads the XML once
 * XMLpath and QuestionTexture are set. Setting showQuestion to true picks an unasked question and
 * starts the state machine, which Update advances one step per call through EnlargeGround, Ask,
 * Wait, Remove and ZoomIn to Exit. DrawQ renders the text during Wait and the award once the right
 * answer is picked, and the camera is shifted for the quiz and restored afterwards.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;

namespace MarioPartyGame
{
    class Question : Component
    {
        /// <summary>
        /// The states run in this order. Update has no case for Exit, so the machine stays there
        /// until showQuestion is set true again.
        /// </summary>
        public enum QuestionState { EnlargeGround, Ask, Wait, Remove, ZoomIn, Exit }
        
        /// <summary>
        /// Holds the text and screen positions of the question on display. The constructor fills
        /// four null or zero slots because GetTheQuestion writes by index, and a List only allows
        /// that for elements that already exist.
        /// </summary>
        class QuestionData
        {
            internal string findQuestion;
            internal List<string> Options;
            internal Vector2 questionPos;
            internal List<Vector2> optionsPos;
            internal string corectAnswer;
            public QuestionData()
            {
                this.Options = new List<string>(4) { null, null, null, null };
                this.questionPos = Vector2.Zero;
                this.optionsPos = new List<Vector2>(4) { Vector2.Zero, Vector2.Zero, Vector2.Zero, Vector2.Zero };
            }
        }

        /// <summary>
        /// One of the four answer boxes. Checked marks a box already picked for this question, so
        /// it is not counted twice and keeps its right or wrong texture. initialPosition is the
        /// start 30 units to the left and finalPosition the resting place.
        /// </summary>
        class GameBlock
        {
            internal GameObject block;
            internal string value;
            internal bool Checked;
            internal Vector3 initialPosition;
            internal Vector3 finalPosition;
        }
        QuestionData questionData = new QuestionData();
        Picking pickedObj;

        /// <summary>
        /// Despite its name, this holds the category node whose children are the questions, not a
        /// single question.
        /// </summary>
        XmlNode CurrentQuestion;
        /// <summary>
        /// LoadXml fills ListOfQuestionType and ListOfXmlNodes in the same order, so an index found
        /// in the names list selects the matching category node.
        /// </summary>
        public List<string> ListOfQuestionType = new List<string>();
        List<XmlNode> ListOfXmlNodes = new List<XmlNode>();

        GameScreen locParent;
        public string AwardString
        {
            get { return this.awardString; }
            set { this.awardString = value; }
        }
        Question.QuestionState state;
        private string questionOfType = "History";
        Sound priSound;
        private GameObject backGround, questionBlock, optionsData;
        /* from xml */
        private int noOfQuestionsPerCategory, noOfCategories;
        //BasicMovement 
        BasicMovement arrowMovement;

        /* Questions and options in Game */
        private bool isQuestionShow, rightAnswer;
        public Sound PriSound
        {
            get { return priSound; }
            set { priSound = value; }
        }
        public int NoOfQuestionsPerCategory
        {
            get { return this.noOfQuestionsPerCategory; }
            set { this.noOfQuestionsPerCategory = value; }
        }
        public int NoOfCategories
        {
            get { return this.noOfCategories; }
            set { this.noOfCategories = value; }
        }
        public string QuestionOfType
        {
            get { return this.questionOfType; }
            set { this.questionOfType = value; }
        }
        public Texture2D QuestionTexture {
           set { this.questionTexture = value; }
           get { return this.questionTexture; }
        }
        public bool showQuestion
        {
            get { return this.isQuestionShow; }
            set
            {
                this.isQuestionShow = value;
                // Only the true transition starts a question. Setting false just stops Update from
                // driving the state machine and leaves the objects where they are.
                if (this.isQuestionShow)
                {
                    // Counts the question nodes under the current category. QuestionOfType must
                    // match one of the names loaded by Intialize, because this index comes from
                    // IndexOf on that list.
                    NoOfQuestionsPerCategory = document["StructureofXML"].ChildNodes[1].ChildNodes[ListOfQuestionType.IndexOf(QuestionOfType)].ChildNodes.Count;
                    state = QuestionState.EnlargeGround;
                    randomQuestionNo = RandomVarClass.GetRandomInt(0, noOfQuestionsPerCategory);
                    GetTheQuestion();
                }
            }
        }
        /// <summary>
        /// Every game object built here gets these bounds through SetBoundaryPoints.
        /// </summary>
        private Vector3 minGamePos = new Vector3(-400, -30, -400),
                        maxGamePos = new Vector3(400, 200, 400);

        /// <summary>
        /// Records, per category, the question indices already asked. GetTheQuestion empties a
        /// category's list once it holds every index, so questions repeat only after all have been
        /// used.
        /// </summary>
        Dictionary<string, List<int>> askedQuestions = new Dictionary<string, List<int>>();

        /// <summary>
        /// LoadTheOptions fills this once with four boxes, ordered top to bottom.
        /// </summary>
        private List<GameBlock> optionblocks = new List<GameBlock>();
        private YTimer timer = new YTimer();

        private Texture2D showMonsterTex, showHeroTex, selectedTexture, originalTexture, rightTexture, 
            wrongTexture;
        SpriteFont fnt;
        /// <summary>
        /// optiosDisplayed counts boxes that reached their target during a slide and is shared by
        /// DisplayQuestion and RemoveQuestion. noOfPicks counts the answers tried on the current
        /// question and selects the award.
        /// </summary>
        int randomQuestionNo, optiosDisplayed = 0, noOfPicks;
        /// <summary>
        /// Delay counter that runs after the right answer, before the boxes slide out.
        /// </summary>
        float over;
        string awardString, rewardString;
        private Camera cam;
        /// <summary>
        /// oldCamPos and oldCamLookAt are captured once in the constructor and restored at the end
        /// of every quiz. The camera therefore returns to where it was at construction, not to
        /// where it was when the quiz began.
        /// </summary>
        private Vector3 optionsPos, oldCamPos, oldCamLookAt;
        private bool isQuestionToHero;
        private bool isQuestionToMonster;
        private XmlDocument document;
        private Texture2D questionTexture;
        private GameObject pickedGameObj;
        GameBlock pickedBlock;

        public string CurrPlayer
        {
            get { return this.currPlayer; }
            set { this.currPlayer = value; }
        }
        public string XMLpath
        {
            get { return this.filePath; }
            set { this.filePath = value; }
        }
        public string TopicRelatedTo
        {
            get { return this.topicRelatedTo; }
            set { this.topicRelatedTo = value; }
        }
        public Question.QuestionState State { get { return this.state; } }
        string currPlayer, filePath, topicRelatedTo;
        public bool SecondPlayerExists
        {
            get { return secondPlayerExists; }
            set { secondPlayerExists = value; }
        }
        bool secondPlayerExists;

        /* main construction */
        public Question(Game game, string backgroundModel, string questionModel, string optionsModel, SpriteFont font, GameScreen parent)
        {
            // locParent must be set first because the three loaders pass it to each GameObject.
            locParent = parent;
            this.LoadtheBackGround(backgroundModel);
            this.LoadTheQuestion(questionModel);
            this.LoadTheOptions(optionsModel);
            this.pickedObj = new Picking(game, this.locParent);
            fnt = font;
            this.oldCamPos = Engine.Services.GetService<Camera>().Position;
            this.oldCamLookAt = Engine.Services.GetService<Camera>().LookAt;
            showMonsterTex = Engine.Content.Load<Texture2D>("Content/Textures/monsterImg");
            showHeroTex = Engine.Content.Load<Texture2D>("Content/Textures/heroImg");
            // originalTexture and boxtex load the same asset. boxtex resets the boxes when a
            // question appears, and originalTexture removes the highlight while picking.
            originalTexture = Engine.Content.Load<Texture2D>("Content/QuestionModels/boxtex");
            selectedTexture = Engine.Content.Load<Texture2D>("Content/QuestionModels/boxtex1");
            rightTexture = Engine.Content.Load<Texture2D>("Content/QuestionModels/right");
            wrongTexture = Engine.Content.Load<Texture2D>("Content/QuestionModels/wrong");
            boxtex = Engine.Content.Load<Texture2D>("Content/QuestionModels/boxtex");

        }

        /// <summary>
        /// Expects a root StructureofXML element whose first attribute is the category count. Its
        /// first child lists the category names in the first attribute of each child, and its
        /// second child holds one node per category with one node per question. A question node
        /// carries its text in attribute 0, the options in attributes 1 to 4 and the correct answer
        /// in attribute 5.
        /// </summary>
        private void LoadXml(string filepath)
        {
            this.document = new XmlDocument();
            document.Load(filepath);
            noOfCategories = Convert.ToInt32(document["StructureofXML"].Attributes[0].Value);
            for (int i = 0; i < noOfCategories; i++)
            {
                ListOfQuestionType.Add(document["StructureofXML"].ChildNodes[0].ChildNodes[i].Attributes[0].Value);
                ListOfXmlNodes.Add(document["StructureofXML"].ChildNodes[1].ChildNodes[i]);
            }

            for (int i = 0; i < ListOfQuestionType.Count; i++)
            {
                // The count passed to each List only sets its initial capacity, so every list
                // starts empty.
                askedQuestions.Add(ListOfQuestionType[i], new List<int>(
                                    ((document["StructureofXML"]).ChildNodes[1].ChildNodes[i].ChildNodes.Count)));
            }

        }

        private void LoadtheBackGround(string backModel)
        {
            Model model = Engine.Content.Load<Model>("Content/" + backModel);
            this.backGround = new GameObject(ref model, new Vector3(20, 0, -5), BoundingBoxTypes.Circle, this.locParent);
            this.backGround.SetBoundaryPoints(minGamePos, maxGamePos);
            this.backGround.ComponentType = ComponentType.Stationary;
            this.backGround.IsDisposable = false;
            // Zero scale keeps the background unseen until IllusionBackground grows it.
            this.backGround.Scale = Vector3.Zero;
        }

        private void LoadTheQuestion(string model)
        {
            Model model1 = Engine.Content.Load<Model>("Content/" + model);
            this.questionBlock = new GameObject(ref model1, new Vector3(20, 15, 1), BoundingBoxTypes.Circle,
                                                this.locParent);
            this.questionBlock.SetBoundaryPoints(minGamePos, maxGamePos);
            this.questionBlock.Scale = new Vector3(1.0f, 1.5f, 1.0f);
            this.questionBlock.ComponentType = ComponentType.Stationary;
            this.questionBlock.IsDisposable = false;
            this.questionBlock.Visible = false;
        }
        Texture2D boxtex;

        /// <summary>
        /// Stacks four boxes 5 units apart, with final positions (2,10,-5), (2,5,-5), (2,0,-5) and
        /// (2,-5,-5). Each starts 30 units to the left, for example at (-28,10,-5). After the loop,
        /// optionsData refers to the last box.
        /// </summary>
        private void LoadTheOptions(string optionModel)
        {
            optionsPos = new Vector3(2, 10, -5);
            for (int i = 0; i < 4; i++)
            {
                Model model = Engine.Content.Load<Model>("Content/" + optionModel);
                this.optionsData = new GameObject(
                  ref model, optionsPos, BoundingBoxTypes.Circle, this.locParent);
                this.optionsData.SetBoundaryPoints(minGamePos, maxGamePos);
                this.optionsData.IsDisposable = false;
                this.optionsData.ComponentType = ComponentType.Stationary;
                this.optionsData.parent = this.locParent;
                this.optionsData.Visible = false;
                optionsData.Scale = new Vector3(1.8f, 1f, 1f);
                optionsData.BoundingBoxSize = new Vector3(18f, 2f, 2f);
                GameBlock tempBlock = new GameBlock();
                tempBlock.block = optionsData;
                // Position is set before optionsPos is lowered, so the initialPosition below is
                // derived from this box's own final position.
                optionsData.Position = optionsPos;
                tempBlock.finalPosition = optionsPos;
                optionsPos -= new Vector3(0, 5, 0);
                tempBlock.initialPosition = new Vector3(optionsData.Position.X - 30, optionsData.Position.Y,
                                                        optionsData.Position.Z);

                this.optionblocks.Add(tempBlock);

            }
        }
        /// <summary>
        /// Must run after XMLpath and QuestionTexture are set and before showQuestion is first set
        /// true, because it loads the document that setter reads. The lists are cleared first so a
        /// repeated call does not duplicate categories.
        /// </summary>
        public void Intialize()
        {
            this.backGround.Visible = false;
            this.backGround.ChangeTextureTo(questionTexture);
            ListOfQuestionType.Clear();
            ListOfXmlNodes.Clear();
            this.askedQuestions.Clear();
            LoadXml(filePath);
            for (int i = 0; i < 4; i++)
                tempList.Add(optionblocks[i]);
        }
        /// <summary>
        /// Advances one step per call, and only while the game is in Play and a question is
        /// showing. Leaving Play freezes the animation where it is.
        /// </summary>
        public override void Update()
        {
            if (Engine.StateOfGame == StateOfGame.Play)
            {
                if (isQuestionShow == true)
                {
                    backGround.Visible = true;
                    switch (this.state)
                    {
                        case QuestionState.EnlargeGround:
                            IllusionBackground();
                            break;
                        case QuestionState.Ask:
                            DisplayQuestion();
                            break;
                        case QuestionState.Wait:
                            PickTheAnswer();
                            break;
                        case QuestionState.Remove:
                            RemoveQuestion();
                            break;
                        case QuestionState.ZoomIn:
                            ZoomInBackground();
                            break;

                    }
                }
            }
        }


        /// <summary>
        /// Grows the background by 0.01 per call from zero while spinning it about Z. After about
        /// 61 calls X passes 0.6, and then the final non-uniform size is set and the rotation
        /// cleared.
        /// </summary>
        private void IllusionBackground()
        {
            if (this.backGround.Scale.X <= 0.6f)
            {
                this.backGround.Scale += new Vector3(0.01f, 0.01f, 0.01f);
                this.backGround.EulerRotation += new Vector3(0, 0, .05f);
            }
            else
            {
                this.backGround.Scale = new Vector3(0.6f, 0.42f, 0.28f);
                this.backGround.EulerRotation = Vector3.Zero;
                // Any player other than "Hero" counts as the monster.
                if (this.CurrPlayer == "Hero")
                    this.isQuestionToHero = true;
                else
                    this.isQuestionToMonster = true;
                this.state = QuestionState.Ask;
            }
        }

        /// <summary>
        /// Shrinks the background by 0.01 per call, clamped at zero. From 0.6 it takes about 40
        /// calls to drop below 0.2, and then the quiz ends.
        /// </summary>
        private void ZoomInBackground()
        {
            if (this.backGround.Scale.X >= 0.2f)
            {
                this.backGround.Scale = Vector3.Max(this.backGround.Scale - new Vector3(0.01f, 0.01f, 0.01f), Vector3.Zero);
                this.backGround.EulerRotation -= new Vector3(0, 0, .05f);

            }
            else
            {
                this.backGround.Scale = Vector3.Zero;
                this.backGround.EulerRotation = Vector3.Zero;
                // Resets the per-question flags and counters, leaves the machine in Exit with
                // showQuestion false, and puts the camera back.
                this.rightAnswer = false;
                optiosDisplayed = 0;
                over = 0f;
                this.isQuestionShow = false;
                this.state = QuestionState.Exit;
                Engine.Services.GetService<Camera>().Position = oldCamPos;
                Engine.Services.GetService<Camera>().LookAt = oldCamLookAt;
            }
        }

        /// <summary>
        /// Picks an unasked question index for the current category and records it. It then copies
        /// the question's text, options and answer into questionData and the option boxes.
        /// </summary>
        private void GetTheQuestion()
        {
            // The camera is moved 9 down and 12 back from the saved position for the quiz;
            // ZoomInBackground restores it.
            Engine.Services.GetService<Camera>().Position = this.oldCamPos + new Vector3(0, -9, 12);
            Engine.Services.GetService<Camera>().LookAt = this.oldCamLookAt;
            // Once every index of the category has been asked, the list is emptied so a new round
            // starts. This also guarantees that the loop below finds a free index.
            if (this.askedQuestions[questionOfType].Count == noOfQuestionsPerCategory)
            {
                this.askedQuestions[questionOfType].Clear();
            }
            if (this.askedQuestions[questionOfType].Contains(randomQuestionNo))
            {
                while (this.askedQuestions[this.questionOfType].Contains(randomQuestionNo))
                {
                    this.randomQuestionNo = RandomVarClass.GetRandomInt(0, this.noOfQuestionsPerCategory);
                }
            }
           
            askedQuestions[questionOfType].Add(randomQuestionNo);
            CurrentQuestion = ListOfXmlNodes[ListOfQuestionType.IndexOf(questionOfType)];
            questionData.findQuestion = CurrentQuestion.ChildNodes[randomQuestionNo].Attributes[0].Value;
            // Questions of 60 or more characters are redrawn from the numbers not yet asked, and
            // each redraw is recorded. Once every number is taken, the last one drawn is kept.
            while(questionData.findQuestion.Length>=60 && this.askedQuestions[questionOfType].Count < noOfQuestionsPerCategory)
            {
                while (this.askedQuestions[this.questionOfType].Contains(randomQuestionNo))
                    randomQuestionNo = RandomVarClass.GetRandomInt(0, noOfQuestionsPerCategory);
                askedQuestions[questionOfType].Add(randomQuestionNo);
                questionData.findQuestion = CurrentQuestion.ChildNodes[randomQuestionNo].Attributes[0].Value;
            }
            // The question is drawn at the projected height of questionBlock but at the left edge
            // of the safe area.
            questionData.questionPos = ValdaLorUtilities.Convert3DTo2D(this.questionBlock.Position);
            questionData.questionPos.X = Engine.SafeArea.X;

            for (int i = 1; i <= 4; i++)
            {
                
                // Options are attributes 1 to 4 in box order, so the top box gets attribute 1.
                questionData.Options[i - 1] = CurrentQuestion.ChildNodes[randomQuestionNo].Attributes[i].Value;
                optionblocks[i - 1].value = questionData.Options[i - 1];
                questionData.optionsPos[i - 1] = ValdaLorUtilities.Convert3DTo2D(optionblocks[i - 1].finalPosition);
            }
            // The answer is later matched by exact string equality against a box value, so
            // attribute 5 must repeat one option's text exactly.
            questionData.corectAnswer = CurrentQuestion.ChildNodes[randomQuestionNo].Attributes[5].Value;
            // Refills tempList with all four boxes for the computer player to draw from.
            tempList.Clear();
            for (int i = 0; i < optionblocks.Count; i++)
                tempList.Add(optionblocks[i]);
        }
        /// <summary>
        /// Index of the box highlighted for a human picker, from 0 to 3.
        /// </summary>
        int selectedIndex;
        private void DisplayQuestion()
        {

            // A hidden question block marks the first call for this question. On that call the
            // boxes are reset to their start position, plain texture and unchecked state.
            if (this.questionBlock.Visible == false)
            {
                for (int i = 0; i < this.optionblocks.Count; i++)
                {
                    this.optionblocks[i].block.Position = optionblocks[i].initialPosition;
                    this.optionblocks[i].block.Visible = true;
                    this.optionblocks[i].block.ChangeTextureTo(boxtex);
                    this.optionblocks[i].Checked = false;

                }
                this.questionBlock.Visible = true;
                // A human picks when the current player is "Hero", or "Computer" while a second
                // player exists. Only in those cases is the first box highlighted.
                if (currPlayer == "Hero" || (secondPlayerExists && currPlayer == "Computer"))
                {
                    this.optionblocks[0].block.ChangeTextureTo(selectedTexture);
                    selectedIndex = 0;
                }
            }

            // Each box moves 1 unit right per call, which takes 30 calls from its start.
            // Whole-number steps land exactly on the final X, so the equality test ends the slide.
            // All four boxes start at the same offset and arrive in the same call, so the next
            // call counts 4 and enters Wait.
            for (int i = 0; i < this.optionblocks.Count; i++)
            {
                if (this.optionblocks[i].block.Position.X != this.optionblocks[i].finalPosition.X)
                {
                    this.optionblocks[i].block.Position += new Vector3(1f, 0, 0);
                }
                else
                    optiosDisplayed++;
            }
            if (this.optiosDisplayed == 4)
            {
                this.optiosDisplayed = 0;
                this.state = QuestionState.Wait;
            }
        }
        /// <summary>
        /// Boxes the lone computer player has not yet picked for this question.
        /// </summary>
        List<GameBlock> tempList = new List<GameBlock>();
        List<int> temp = new List<int>();
        /// <summary>
        /// Stays true from the right pick until RemoveQuestion finishes. While true it blocks
        /// further picks and makes DrawQ show the award.
        /// </summary>
        public bool isPickedCorrect;
        private void PickTheAnswer()
        {
            

            // Picking continues until the right answer is found; after that, only the else branch
            // runs, which waits.
            if (!rightAnswer)
            {
                
                
                if (currPlayer == "Hero" || (secondPlayerExists && currPlayer == "Computer"))
                {
                    // Triggering right or left moves the highlight forward or back with
                    // wraparound, from 3 to 0 and from 0 to 3. A checked box keeps its right or
                    // wrong texture and is never highlighted or unhighlighted.
                    if (Engine.TriggerState == TriggerStates.RIGHT)
                    {
                        if (!optionblocks[selectedIndex].Checked)
                            optionblocks[selectedIndex].block.ChangeTextureTo(originalTexture);
                        selectedIndex++;
                        if (!(selectedIndex < optionblocks.Count))
                            selectedIndex = 0;
                        if (!optionblocks[selectedIndex].Checked)
                            optionblocks[selectedIndex].block.ChangeTextureTo(selectedTexture);
                    }
                    else if (Engine.TriggerState == TriggerStates.LEFT)
                    {
                        if (!optionblocks[selectedIndex].Checked)
                            optionblocks[selectedIndex].block.ChangeTextureTo(originalTexture);
                        selectedIndex--;
                        if (selectedIndex < 0)
                            selectedIndex = optionblocks.Count-1;
                        if(!optionblocks[selectedIndex].Checked)
                        optionblocks[selectedIndex].block.ChangeTextureTo(selectedTexture);
                    }
                    // Releasing A picks the highlighted box, which is judged below in the same
                    // call.
                    if (Engine.GamePadDevice.WasButtonReleased(Buttons.A))
                    {
                        pickedGameObj = optionblocks[selectedIndex].block;
                    }
                }
                else if (currPlayer == "Computer" && !secondPlayerExists)
                {
                    // An index is drawn on every call, but only the one drawn when the timer check
                    // passes is used. The picked box is removed from tempList, so the computer
                    // never tries the same box twice.
                    int currIndex = RandomVarClass.GetRandomInt(0, tempList.Count);
                    if (timer.CheckTimeCounter(1f))
                    {
                        this.pickedGameObj = tempList[currIndex].block;
                        tempList.RemoveAt(currIndex);
                    }
                }
                // Only an unchecked box matches, so pickedGameObj, which is kept between calls, is
                // counted once. Pressing A again on a box already tried does nothing.
                pickedBlock = this.optionblocks.Find(g => (g.block == pickedGameObj && g.Checked==false));
                if (pickedBlock != null && !isPickedCorrect)
                {
                    noOfPicks++;
                    pickedBlock.Checked = true;
                    if (pickedBlock.value == questionData.corectAnswer)
                    {
                        pickedBlock.block.ChangeTextureTo(rightTexture);


                        rightAnswer = true;
                        isPickedCorrect = true;
                        priSound.SoundName = "RightAns";
                        priSound.PlaySound();
                    }
                    else
                    {
                        priSound.SoundName = "wrongAns";
                        priSound.PlaySound();
                        pickedBlock.block.ChangeTextureTo(wrongTexture);
                    }
                }
                // Clears the Picking helper's selection on every call, so a stale pick is not
                // carried forward.
                pickedObj.PickedObject = null;
                pickedBlock = null;
            }
            else
            {
                // After the right answer, over grows by 0.01 per call. The result therefore stays
                // on screen for about 51 calls before the boxes slide out.
                over += .01f;
                if (over > .5f)
                {
                    this.state = QuestionState.Remove;
                }
            }
            // The award depends on the number of tries: 5 coins on the first try, down to 2 coins
            // on the fourth. These strings are reassigned on each call. DrawQ zeroes noOfPicks
            // once the right answer is shown, so later calls match no branch and the strings keep
            // their values.
            if(noOfPicks==1)
            {
                awardString = "Excellent";
                rewardString = "Got 5 Gold Coins";

            }
            else if(noOfPicks==2)
            {
                awardString = "VeryGood";
                rewardString = "Got 4 Gold Coins";
            }
            else if(noOfPicks==3)
            {
                awardString = "Good";
                rewardString = "Got 3 Gold Coins";
            }
            else if(noOfPicks==4)
            {
                awardString = "Average";
                rewardString = "Got 2 Gold Coins";
            }
            
        }

        /// <summary>
        /// Reverses DisplayQuestion by sliding the boxes back 1 unit per call to their initial X,
        /// hiding each box and the question block on arrival. When all four have been counted, the
        /// pick state is cleared and ZoomIn starts.
        /// </summary>
        private void RemoveQuestion()
        {
            for (int i = 0; i < this.optionblocks.Count; i++)
            {
                if (this.optionblocks[i].block.Position.X != this.optionblocks[i].initialPosition.X)
                {

                    this.optionblocks[i].block.Position -= new Vector3(1f, 0, 0);
                }

                else
                {
                    this.optiosDisplayed++;
                    this.optionblocks[i].block.Visible = false;
                    this.questionBlock.Visible = false;

                }

            }
            if (this.optiosDisplayed == 4)
            {
                this.optiosDisplayed = 0;
                this.isQuestionToHero = false;
                this.isQuestionToMonster = false;
                this.state = QuestionState.ZoomIn;
                this.isPickedCorrect = false;
                this.pickedGameObj = null;
            }
        }

        /// <summary>
        /// Draws only in Play, with the parent screen visible and a loaded question whose block is
        /// visible. The question and options appear only in Wait, while the award also shows during
        /// the Remove slide until the question block is hidden.
        /// </summary>
        public void DrawQ()
        {
           
            if (Engine.StateOfGame == StateOfGame.Play)
            {
                if (locParent.Visible == true)
                {
                    if (this.isQuestionShow)
                    {
                        if (this.questionData.findQuestion != null)
                        {
                            if (this.questionBlock.Visible == true)
                            {
                                if (state == QuestionState.Wait)
                                {
                                    // The question sits 30 units right of its projected position
                                    // at scale 1.5. Each option is drawn 90 units left of its
                                    // box's projection at scale 1.2, and a null option is drawn as
                                    // empty text.
                                    Engine.SpriteBatch.DrawString(fnt, "Q) " + this.questionData.findQuestion,
                                        questionData.questionPos + new Vector2(30, 0), Color.WhiteSmoke, 0, new Vector2(10, 10), 1.5f,
                                        SpriteEffects.None, 0);

                                    for (int i = 0; i <= 3; i++)
                                    {
                                        Engine.SpriteBatch.DrawString(fnt,
                                                                        this.questionData.Options[i] ?? "",
                                                                        this.questionData.optionsPos[i] - new Vector2(90, 0), Color.WhiteSmoke,
                                                                        0, new Vector2(10, 10), 1.2f, SpriteEffects.None, 0);

                                    }
                                }
                                // Resetting noOfPicks here prepares the count for the next
                                // question. The award text is unaffected because PickTheAnswer set
                                // it in the same call that counted the right pick.
                                if (isPickedCorrect == true)
                                {
                                    noOfPicks = 0;
                                    Vector2 tempReward=questionData.questionPos + new Vector2(Engine.SafeArea.Center.X+50, Engine.SafeArea.Center.Y-60);
                                    Engine.SpriteBatch.DrawString(fnt,AwardString ?? "",
                                                 questionData.questionPos + new Vector2(Engine.SafeArea.Center.X + 125, Engine.SafeArea.Center.Y - 100), Color.Wheat,
                                                 0, new Vector2(10, 10), 2, SpriteEffects.None, 0);
                                    Engine.SpriteBatch.DrawString(fnt, rewardString ?? "",
                                                    tempReward, Color.Wheat,
                                                    0, new Vector2(10, 10), 2, SpriteEffects.None, 0);
                                }
                            }
                        }
                    }
                }
            }

        }
    }
}

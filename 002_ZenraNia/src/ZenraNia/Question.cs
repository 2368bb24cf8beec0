#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;
using System.Xml;


#endregion

namespace ZenraNia
{
    /// <summary>
    /// Question is used to display the questions when 
    /// player is at the teleport. Player has to answer 
    /// 
    /// the question to get the keys, and take the key to goto 
    /// 
    /// next level.
    /// </summary>
    class Question : Component
    {
        Vector3 minGamePos = new Vector3(-400, -30, -400);
        Vector3 maxGamePos = new Vector3(400, 200, 400);

        #region :::::::::::::::::::::::::::::::::::::::FieldDeclearations:::::::::::::::::::::::::::::::::::::::
        /// <summary>
        /// To pic the object under the cullor.
        /// </summary>
        Picking pickedObj;
        /// <summary>
        /// To track the xml questions for randomisation. Not to pick repeated question.
        /// </summary>
        Dictionary<string, List<int>> askedQuestions = new Dictionary<string, List<int>>();

        /// <summary>
        /// List of the gameobject options.
        /// </summary>
        List<GameBlock> optionblocks = new List<GameBlock>();
        /// <summary>
        /// How the question should be asked.
        /// </summary>
        string questionOfType = "History";
        /// <summary>
        /// QuestionData to hold the question that is to be shown to player currently.
        /// </summary>
        QuestionData questionData = new QuestionData();
        /// <summary>
        /// To find the xml node corresponding to the current asked question.
        /// </summary>
        XmlNode CurrentQuestion;
        /// <summary>
        /// List of Xml types.
        /// </summary>
        public List<string> ListOfQuestionType = new List<string>();
        List<XmlNode> ListOfXmlNodes = new List<XmlNode>();
        /// <summary>
        /// Screen where the question should display.
        /// </summary>
        GameScreen locParent;
        QuestionState state;
        GameObject backGround;
        GameObject questionBlock;
        BasicMovement arrowMovement;
        bool isQuestionShow;
        bool rightAnswer = false;
        public bool isPickedCorrect = false;
        SpriteFont fnt = null;
        int randomQuestionNo;
        int optiosDisplayed = 0;
        public int noOfPicks = 0;

        float over = 0;

        string awardString;
        string rewardString;

        public string AwardString
        {
            get { return awardString; }
            set { awardString = value; }
        }

        Vector3 optionsPos;

        GameObject optionsData;
        GameObject pickedGameObj;
        GameBlock pickedBlock;
        List<GameBlock> tempList = new List<GameBlock>();
        List<int> temp = new List<int>();
        Sound priSound;

        /// <summary>
        /// Get/Set PriSound
        /// </summary>
        public Sound PriSound
        {
            get { return priSound; }
            set { priSound = value; }
        }

        /// <summary>
        /// To keep the total number of questions per  category.
        /// </summary>
        int noOfQuestionsPerCategory;
        /// <summary>
        /// To keep the total number of qustion categories.
        /// </summary>
        int noOfCategories;
        /// <summary>
        /// Get/Set the NoOfQuestionsPerCategory
        /// </summary>
        public int NoOfQuestionsPerCategory
        {
            get { return noOfQuestionsPerCategory; }
            set { noOfQuestionsPerCategory = value; }
        }
        /// <summary>
        /// Get/Set the NoOfCategories
        /// </summary>
        public int NoOfCategories
        {
            get { return noOfCategories; }
            set { noOfCategories = value; }
        }
        /// <summary>
        /// To keep the camera position before the question is shown.
        /// </summary>
        Vector3 oldCamPos;
        /// <summary>
        /// To keep the camera looking angle before the question is shown.
        /// </summary>
        Vector3 oldCamLookAt;
        /// <summary>
        /// To know which is shown to Hero.
        /// </summary>
        bool isQuestionToHero;
        /// <summary>
        /// To know which is shown to Monster.
        /// </summary>
        bool isQuestionToMonster;
        /// <summary>
        /// Texture to show when the monster in thq quesion zone.
        /// </summary>
        Texture2D showMonsterTex;
        /// <summary>
        /// texture to show when hero is in thq quesion zone.
        /// </summary>
        Texture2D showHeroTex;
        /// <summary>
        /// Texture when pick the block.
        /// </summary>
        Texture2D selectedTexture;
        /// <summary>
        /// Texture for initial look.
        /// </summary>
        Texture2D originalTexture;
        /// <summary>
        /// Right answer texture.
        /// </summary>
        Texture2D rightTexture;
        /// <summary>
        /// Wrong answer texture.
        /// </summary>
        Texture2D wrongTexture;
        /// <summary>
        /// Xml document , which contains all the question.
        /// </summary>
        XmlDocument document;
        /// <summary>
        /// Texture for the background.
        /// </summary>
        Texture2D questionTexture;
        /// <summary>
        /// Gets/Sets the QuestionTexture
        /// </summary>
        public Texture2D QuestionTexture
        {  
            get 
            {
                return questionTexture;
            }
            set { questionTexture = value; }
        }
        string currPlayer;
        string filePath;
        string topicRelatedTo;
        bool secondPlayerExists;
        Texture2D boxtex;
        int selectedIndex;

        /// <summary>
        /// Get/Sets the type of the question to be asked.
        /// </summary>
        public string QuestionOfType
        {
            get { return questionOfType; }
            set { questionOfType = value; }
        }
        /// <summary>
        /// Get/Set the boolean value to show or not the question to the user.
        /// </summary>
        public bool showQuestion
        {
            get { return isQuestionShow; }
            set
            {
                isQuestionShow = value;
                if (isQuestionShow)
                {
                    // Reading the setter with true counts the questions in the current category
                    // and picks a random index. So the XML must be loaded (Intialize) and
                    // QuestionOfType set to a loaded category before this is assigned. An unknown
                    // type makes IndexOf return -1, and the ChildNodes lookup then fails.
                    NoOfQuestionsPerCategory = document["StructureofXML"].ChildNodes[1].ChildNodes[
                        ListOfQuestionType.IndexOf(QuestionOfType)].ChildNodes.Count;
                    state = QuestionState.EnlargeGround;

                    // The upper bound is passed as the question count. For a category of 10
                    // questions, indices 0 to 9 are expected, so GetRandomInt is taken to exclude
                    // its upper bound.
                    randomQuestionNo = RandomVarClass.GetRandomInt(0, noOfQuestionsPerCategory);
                    GetTheQuestion();
                }
            }
        }

        /// <summary>
        /// Get/Sets the player.
        /// </summary>
        public string CurrPlayer
        {
            get { return currPlayer; }
            set { currPlayer = value; }
        }

        /// <summary>
        /// Get/Set the xml path.
        /// </summary>
        public string XMLpath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// Get/Set the topic
        /// </summary>
        public string TopicRelatedTo
        {
            get { return topicRelatedTo; }
            set { topicRelatedTo = value; }
        }

        /// <summary>
        /// Gets the state of the question.
        /// </summary>
        public QuestionState State
        {
            get { return state; }
        }
        /// <summary>
        /// Get/Set the secondPlayerExists.
        /// </summary>
        public bool SecondPlayerExists
        {
            get { return secondPlayerExists; }
            set { secondPlayerExists = value; }
        }

        YTimer timer = new YTimer();

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor to load the intial componets
        /// </summary>
        /// <param name="game"></param>
        /// <param name="backgroundModel"></param>
        /// <param name="questionModel"></param>
        /// <param name="optionsModel"></param>
        /// <param name="parent"></param>
        public Question(Game game, string backgroundModel, string questionModel, string optionsModel,  SpriteFont font,GameScreen parent)
        {
            locParent = parent;
            LoadtheBackGround(backgroundModel);
            LoadTheQuestion(questionModel);
            LoadTheOptions(optionsModel);
            pickedObj = new Picking(game, locParent);
            fnt = font;
            oldCamPos = Engine.Services.GetService<Camera>().Position;
            oldCamLookAt = Engine.Services.GetService<Camera>().LookAt;
            originalTexture = Engine.Content.Load<Texture2D>("Content/QuestionModels/boxtex");
            selectedTexture = Engine.Content.Load<Texture2D>("Content/QuestionModels/boxtex1");
            rightTexture = Engine.Content.Load<Texture2D>("Content/QuestionModels/right");
            wrongTexture = Engine.Content.Load<Texture2D>("Content/QuestionModels/wrong"); 
            boxtex = Engine.Content.Load<Texture2D>("Content/QuestionModels/boxtex"); 
        }

        #endregion

        #region gets the questions from the xml

        /// <summary>
        /// Loads the xml file from the given path.
        /// Also call the function to load the question types.
        /// </summary>
        /// <param name="filepath">Path of the xml.</param>
        private void LoadXml(string filepath)
        {
            document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(filepath);

            // The root's first attribute gives the category count. ChildNodes[0] holds the
            // category names and ChildNodes[1] holds the question groups, both in the same order,
            // so a name's index in ListOfQuestionType is also the index of its node.
            NoOfCategories = Convert.ToInt32(document["StructureofXML"].Attributes[0].Value);
            for (int i = 0; i < NoOfCategories; i++)
            {
                ListOfQuestionType.Add(document["StructureofXML"].ChildNodes[0].ChildNodes[i].Attributes[0].Value);
                ListOfXmlNodes.Add(document["StructureofXML"].ChildNodes[1].ChildNodes[i]);
            }
            for (int i = 0; i < ListOfQuestionType.Count; i++)
            {
                // The List constructor is given only a capacity, not contents, so each category
                // starts with an empty asked history.
                askedQuestions.Add(ListOfQuestionType[i],
                                   new List<int>(
                                       document["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes.
                                           Count));
            }

        }
        #endregion


        #region :::::::::::::::::::::::::::::::::::::::Loding The GameObjects:::::::::::::::::::::::::::::::::::::::
        /// <summary>
        /// To load the background.
        /// </summary>
        /// <param name="backModel"></param>
        private void LoadtheBackGround(string backModel)
        {
            Model model = Engine.Content.Load<Model>("Content/" + backModel);

            backGround = new GameObject(ref model, new Vector3(20, 0, -5),
                                        BoundingBoxTypes.OrientedBox, locParent);
            backGround.SetBoundaryPoints(minGamePos, maxGamePos);
            backGround.ComponentType = ComponentType.ActivePickable;
            backGround.IsDisposable = false;
            // The background starts at zero scale and grows in IllusionBackground, so it is not
            // seen until a question is shown.
            backGround.Scale = Vector3.Zero;
        }
        /// <summary>
        /// To load the entry for the question
        /// </summary>
        /// <param name="model"></param>
        private void LoadTheQuestion(string model)
        {
            Model q = Engine.Content.Load<Model>("Content/" + model);

            questionBlock = new GameObject(ref q, new Vector3(20, 15, 1),
                                        BoundingBoxTypes.OrientedBox, locParent);
            questionBlock.SetBoundaryPoints(minGamePos, maxGamePos);
            questionBlock.Scale = new Vector3(1, 1.5f, 1);
            questionBlock.ComponentType = ComponentType.ActivePickable;
            questionBlock.IsDisposable = false;
            questionBlock.Visible = false;
        }
        /// <summary>
        /// To load the options 
        /// </summary>
        /// <param name="optionModel"></param>
        private void LoadTheOptions(string optionModel)
        {
            optionsPos = new Vector3(2, 10, -5);
            // Four option blocks are stacked 5 units apart going down from Y=10, so they sit at
            // Y=10, 5, 0 and -5. Each one starts 30 units to the left of its final X and slides
            // in.
            for (int i = 0; i < 4; i++)
            {
                Model options = Engine.Content.Load<Model>("Content/" + optionModel);

                optionsData = new GameObject(ref options, optionsPos,
                                            BoundingBoxTypes.OrientedBox, locParent);
                optionsData.SetBoundaryPoints(minGamePos,maxGamePos);
                optionsData.IsDisposable = false;
                optionsData.ComponentType = ComponentType.ActivePickable;
                optionsData.parent = locParent;
                optionsData.Visible = false;
                optionsData.Scale = new Vector3(1.8f, 1f, 1f);
                optionsData.BoundingBoxSize = new Vector3(18, 2, 2);
                GameBlock gB = new GameBlock();
                // finalPosition is taken before optionsPos is moved down, so each block keeps its
                // own slot.
                gB.block = optionsData; optionsData.Position = optionsPos;
                gB.finalPosition = optionsPos;
                
                optionsPos -= new Vector3(0, 5, 0);

                // initialPosition is worked out from the block's current position, not from
                // optionsPos, because optionsPos has already moved on to the next slot.
                gB.initialPosition = new Vector3(optionsData.Position.X - 30, optionsData.Position.Y, optionsData.Position.Z);
                optionblocks.Add(gB);
            }
        }
        #endregion

        public void Intialize()
        {
            backGround.Visible = false;
            backGround.ChangeTextureTo(questionTexture);
            // This clears all state built from the XML so that calling Intialize again does not
            // add duplicate categories. Without the Clear, askedQuestions.Add would throw for keys
            // already present.
            ListOfQuestionType.Clear(); ListOfXmlNodes.Clear(); askedQuestions.Clear();
            LoadXml(filePath);
            // tempList is filled with the four option blocks here. GetTheQuestion also refills it
            // for every question.
            for (int i = 0; i < 4; i++)
            {
                tempList.Add(optionblocks[i]);
            }
        }
        #region UPDATING

        public override void Update()
        {
            if (Engine.StateOfGame == StateOfGame.Running)
            {
                if (isQuestionShow)
                {
                    backGround.Visible = true;
                    switch (state)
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
        /// Provides the background illusion.
        /// </summary>
        private void IllusionBackground()
        {
            // Each frame the scale grows by 0.01 and the Z rotation turns by 0.05. Going from 0 to
            // just over 0.6 takes about 61 frames, and then the scale snaps to the final
            // non-uniform size.
            if (backGround.Scale.X <= 0.6f)
            {
                backGround.Scale += new Vector3(0.01f, 0.01f, 0.01f);
                backGround.EulerRotation += new Vector3(0, 0, 0.05f);
            }
            else
            {
                backGround.Scale = new Vector3(0.6f, 0.42f, 0.28f);
                backGround.EulerRotation = Vector3.Zero;
                if (CurrPlayer == "Hero")
                {
                    isQuestionToHero = true;
                }
                else
                {
                    isQuestionToMonster = true;
                }
                state = QuestionState.Ask;
            }
        }

        public void ZoomInBackground()
        {
            // This reverses the enlarge step, shrinking 0.01 per frame until the scale is below
            // 0.2, then sets it to zero. The camera is put back to where it was when the object
            // was constructed.
            if (backGround.Scale.X >= 0.2f)
            {
                backGround.Scale = Vector3.Max(backGround.Scale - new Vector3(0.01f, 0.01f, 0.01f), Vector3.Zero);
                backGround.EulerRotation -= new Vector3(0, 0, 0.05f);
            }
            else
            {
                backGround.Scale = Vector3.Zero;
                backGround.EulerRotation = Vector3.Zero;
                rightAnswer = false;
                optiosDisplayed = 0; over = 0;
                isQuestionShow = false;
                state = QuestionState.Exit;

                Engine.Services.GetService<Camera>().Position = oldCamPos;
                Engine.Services.GetService<Camera>().LookAt = oldCamLookAt;
            }
        }

        /// <summary>
        /// To assign the question and options to their respective fields.
        /// </summary>
        private void GetTheQuestion()
        {
            // The camera moves down 9 and back 12 from its stored position to frame the quiz.
            // ZoomInBackground restores the stored values.
            Engine.Services.GetService<Camera>().Position = oldCamPos + new Vector3(0, -9, 12);
            Engine.Services.GetService<Camera>().LookAt = oldCamLookAt;
            // Once every question in the category has been asked, the history is cleared so that
            // questions can repeat. Without this the loop below could never find an unused index
            // and would spin forever.
            if (askedQuestions[questionOfType].Count == noOfQuestionsPerCategory)
            {
                askedQuestions[questionOfType].Clear();
            }
            if (askedQuestions[questionOfType].Contains(randomQuestionNo))
            {
                // This retries until it finds an index not yet asked. The check above makes sure
                // at least one index is free.
                while (askedQuestions[questionOfType].Contains(randomQuestionNo))
                {
                    randomQuestionNo = RandomVarClass.GetRandomInt(0, noOfQuestionsPerCategory);
                }
            }
            // The index is recorded before the length filter below, which records each reroll too.
            askedQuestions[questionOfType].Add(randomQuestionNo);
            CurrentQuestion = ListOfXmlNodes[ListOfQuestionType.IndexOf(questionOfType)];
            questionData.findQuestion = CurrentQuestion.ChildNodes[randomQuestionNo].Attributes[0].Value;
            // Question text of 60 characters or more is skipped, presumably so it fits on one
            // line. Rerolls draw from the numbers not yet asked; once every number is taken, the
            // last one drawn is kept.
            while (!(questionData.findQuestion.Length < 60) && askedQuestions[questionOfType].Count < noOfQuestionsPerCategory)
            {
                while (askedQuestions[questionOfType].Contains(randomQuestionNo))
                    randomQuestionNo = RandomVarClass.GetRandomInt(0, noOfQuestionsPerCategory);
                askedQuestions[questionOfType].Add(randomQuestionNo);
                questionData.findQuestion = CurrentQuestion.ChildNodes[randomQuestionNo].Attributes[0].Value;
            }
            questionData.questionPos = ValdaLorUtilities.Convert3DTo2D(questionBlock.Position);
            questionData.questionPos.X = Engine.SafeArea.X;
            for (int i = 1; i <= 4; i++)
            {
                // Each question node needs attribute 0 for the text, attributes 1 to 4 for the
                // four options, and attribute 5 for the correct answer. The answer is compared by
                // string equality against an option value, so it must match one option exactly.
                questionData.Options[i - 1] = CurrentQuestion.ChildNodes[randomQuestionNo].Attributes[i].Value;
                optionblocks[i - 1].value = questionData.Options[i - 1];
                questionData.optionsPos[i - 1] = ValdaLorUtilities.Convert3DTo2D(optionblocks[i - 1].finalPosition);
            }
            questionData.corectAnswer = CurrentQuestion.ChildNodes[randomQuestionNo].Attributes[5].Value;

            // The computer player draws from tempList and removes the blocks it has tried.
            // Refilling it here gives every new question all four choices back.
            tempList.Clear();
            for (int i = 0; i < optionblocks.Count; i++)
            {
                tempList.Add(optionblocks[i]);
            }
        }

        /// <summary>
        /// To diaplay the question one by one.
        /// </summary>
        private void DisplayQuestion()
        {
            // The first frame in the Ask state sets the option blocks back to their start
            // positions and default texture. questionBlock.Visible works as the flag that says
            // this has been done.
            if (!questionBlock.Visible)
            {
                for (int i = 0; i < optionblocks.Count; i++)
                {
                    optionblocks[i].block.Position = optionblocks[i].initialPosition;
                    optionblocks[i].block.Visible = true;
                    optionblocks[i].block.ChangeTextureTo(boxtex);
                    optionblocks[i].Checked = false;
                }
                questionBlock.Visible = true;
                // Only a human hero gets a highlighted cursor, starting at option 0.
                if (currPlayer == "Hero")
                {
                    optionblocks[0].block.ChangeTextureTo(selectedTexture);
                    selectedIndex = 0;
                }
            }

            for (int i = 0; i < optionblocks.Count; i++)
            {
                // Blocks move 1 unit per frame and stop when X is exactly equal. This only works
                // because the start is 30 whole units from the final X. A fractional offset would
                // never match and the block would keep moving.
                if (optionblocks[i].block.Position.X != optionblocks[i].finalPosition.X)
                {
                    optionblocks[i].block.Position += new Vector3(1, 0, 0);
                }
                else
                {
                    // optiosDisplayed counts blocks that have arrived during this frame. The
                    // per-frame loop never resets it, so the count builds up over frames. It
                    // reaches 4 early once all blocks are in place, or even before, because blocks
                    // that arrived are counted again every frame.
                    optiosDisplayed++;
                }
            }
            if (optiosDisplayed == 4)
            {
                optiosDisplayed = 0;
                state = QuestionState.Wait;
            }
        }

        public void UpdateOptionUp()
        {
            // A checked block keeps its right or wrong texture. Only an unchecked block is set
            // back to the plain texture when the cursor leaves it.
            if (!optionblocks[selectedIndex].Checked)
                optionblocks[selectedIndex].block.ChangeTextureTo(originalTexture);
            selectedIndex--;
            if (selectedIndex < 0)
            {
                selectedIndex = 3;
            }
            // This skips over options that have already been picked. If all four were checked the
            // loop would never end. That cannot happen during answering, because a right pick
            // stops the input and among four options at least one is correct.
            while (optionblocks[selectedIndex].Checked)
            {
                selectedIndex--;
                if (selectedIndex < 0)
                {
                    selectedIndex = 3;
                }
            }
            optionblocks[selectedIndex].block.ChangeTextureTo(selectedTexture);
        }
        public void UpdateOptionDown()
        {
            if (!optionblocks[selectedIndex].Checked)
                optionblocks[selectedIndex].block.ChangeTextureTo(originalTexture);
            selectedIndex++;
            if (selectedIndex >= 4)
            {
                selectedIndex = 0;
            }
            while (optionblocks[selectedIndex].Checked)
            {
                selectedIndex++;
                if (selectedIndex >= 4)
                {
                    selectedIndex = 0;
                }
            }
            optionblocks[selectedIndex].block.ChangeTextureTo(selectedTexture);
        }
        /// <summary>
        /// For getting the corect answer and ,if answer to hero he is rewarded with certin thing.
        /// else answer is to monster.
        /// </summary>
        private void PickTheAnswer()
        {
            if (!rightAnswer)
            {
                if (currPlayer == "Hero" || ( secondPlayerExists && currPlayer =="Computer"))
                {
                    // The Up trigger moves the selection down the list (a higher index) and the
                    // Down trigger moves it up. The upper block has index 0.
                    if (Engine.TriggerState == TriggerStates.Up_HeroMovement)
                    {
                        UpdateOptionDown();
                    }
                    else if (Engine.TriggerState == TriggerStates.Down_HeroMovement)
                    {
                        UpdateOptionUp();
                    }
                    if (Engine.GamePadDevice.WasButtonReleased(Buttons.A))
                    {
                        pickedGameObj = optionblocks[selectedIndex].block;
                    }
                }
                else if (currPlayer == "Computer" && !secondPlayerExists)
                {
                    // The computer picks a random remaining block at most about once per timer
                    // tick. Removing that block from tempList means it never tries the same option
                    // twice.
                    int val = RandomVarClass.GetRandomInt(0,tempList.Count);
                    if(timer.CheckTimeCounter(1))
                    {
                        pickedGameObj = tempList[val].block;
                        tempList.RemoveAt(val);
                    }
                    
                }
                // Only an unchecked block counts as a new pick. pickedGameObj keeps the last
                // chosen block between frames, so without the !Checked test the same pick would be
                // counted again every frame.
                pickedBlock = optionblocks.Find(g => g.block == pickedGameObj && !g.Checked);
                if (pickedBlock != null && !isPickedCorrect)
                {
                    // noOfPicks counts attempts, including the correct one, and sets the award
                    // below. It goes back to 0 only in DrawQ, once the correct answer has been
                    // shown.
                    noOfPicks++;
                    pickedBlock.Checked = true;
                    if (pickedBlock.value == questionData.corectAnswer)
                    {
                        pickedBlock.block.ChangeTextureTo(rightTexture);
                        rightAnswer = true; isPickedCorrect = true;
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

                pickedObj.PickedObject = null;
                pickedBlock = null;

            }
            else
            {
                // After a correct answer, over grows by 0.01 per frame and goes past 0.5 after
                // about 51 frames. This pause keeps the result on screen before the blocks slide
                // out.
                over += 0.01f;
                if (over > 0.5f)
                {
                    state = QuestionState.Remove;
                }
            }
            // Coins are worked out as 6 minus the number of tries. For example, correct on the
            // first try gives 5 coins and correct on the fourth gives 2. The strings are set again
            // on every Wait frame, which shows the result of the latest pick.
            if (noOfPicks == 1)
            {
                awardString = "Excellent";
                rewardString = "Got 5 Gold Coins";
            }
            else if (noOfPicks == 2)
            {
                awardString = "VeryGood";
                rewardString = "Got 4 Gold Coins";
            }
            else if (noOfPicks == 3)
            {
                awardString = "Good";
                rewardString = "Got 3 Gold Coins";
            }
            else if (noOfPicks == 4)
            {
                awardString = "Average";
                rewardString = "Got 2 Gold Coins";
            }
        }

        /// <summary>
        /// This hides everything at once and resets the flags, with no animation. Unlike
        /// ZoomInBackground it does not put the camera back and does not change state.
        /// </summary>
        public void RemoveQuestionDisplay()
        {
            questionBlock.Visible = false;
            for (int i = 0; i < optionblocks.Count; i++)
            {
                optionblocks[i].block.Visible = false;
            }
            optiosDisplayed = 0; isQuestionToHero = false; isQuestionToMonster = false;
            isPickedCorrect = false;
            noOfPicks = 0;
            pickedGameObj = null;
            backGround.Scale = Vector3.Zero;
            backGround.EulerRotation = Vector3.Zero;
            rightAnswer = false;
            optiosDisplayed = 0; over = 0;
            isQuestionShow = false;


        }
        /// <summary>
        /// To remove the question after monster or hero has answered the question.
        /// </summary>
        public void RemoveQuestion()
        {

            questionBlock.Visible = false;
            for (int i = 0; i < optionblocks.Count; i++)
            {
                // Blocks slide back 1 unit per frame to their start X. This relies on the same
                // exact whole-number distance as they used to slide in.
                if (optionblocks[i].block.Position.X != optionblocks[i].initialPosition.X)
                {
                    optionblocks[i].block.Position -= new Vector3(1, 0, 0);
                }
                else
                {
                    optiosDisplayed++;
                    optionblocks[i].block.Visible = false;
                }
            }
            if (optiosDisplayed == 4)
            {
                
                optiosDisplayed = 0;
                isQuestionToHero = false;
                isQuestionToMonster = false;
                state = QuestionState.ZoomIn;

                // These are cleared so the next question starts with no pick carried over. The
                // state moves on to ZoomIn, which restores the camera.
                isPickedCorrect = false;
                pickedGameObj = null;
            }
        }
        #endregion
        #region Drawing

        /// <summary>
        /// To draw all the texts in the question block.
        /// </summary>
        public void DrawQ()
        {
            if (Engine.StateOfGame == StateOfGame.Running)
            {
                if (locParent.Visible)
                {
                    if (isQuestionShow)
                    {
                        if (questionData.findQuestion != null)
                        {
                            if (questionBlock.Visible)
                            {
                                if (state == QuestionState.Wait)
                                {
                                    Engine.SpriteBatch.DrawString(fnt, "Q) " + questionData.findQuestion
                                                      , questionData.questionPos + new Vector2(30, 0), Color.Black, 0, new Vector2(10, 10), 1.5f
                                                      , SpriteEffects.None, 0);

                                    for (int i = 0; i <= 3; i++)
                                    {
                                        Engine.SpriteBatch.DrawString(fnt, questionData.Options[i] ?? ""
                                                          ,
                                                          questionData.optionsPos[i] -
                                                          new Vector2(90, 0), Color.Black, 0, new Vector2(10, 10), 1.2f,
                                                          SpriteEffects.None, 0);
                                    }
                                }

                                // This reset of noOfPicks is done while drawing, so the award
                                // strings depend on DrawQ being called each frame while the
                                // question is shown.
                                if (isPickedCorrect)
                                {
                                    noOfPicks = 0;
                                    Engine.SpriteBatch.DrawString(fnt, awardString ?? ""
                                                          ,
                                                          questionData.questionPos +
                                                          new Vector2(Engine.SafeArea.Center.X + 125, Engine.SafeArea.Center.Y -100), Color.White, 0, new Vector2(10, 10), 2, SpriteEffects.None, 0);
                                    Engine.SpriteBatch.DrawString(fnt, rewardString ?? ""
                                                          ,
                                                          questionData.questionPos + new Vector2(Engine.SafeArea.Center.X + 50, Engine.SafeArea.Center.Y - 60), Color.White, 0, new Vector2(10, 10), 2, SpriteEffects.None, 0);
                                }

                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region classDefintions
        /// <summary>
        /// The various states of the que
        /// </summary>
        public enum QuestionState
        {
            EnlargeGround,
            Ask,
            Wait,
            Remove,
            ZoomIn,
            Exit,
        }
        /// <summary>
        /// The holds the question and answers for that question.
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
                // Four empty slots are filled in ahead of time, so that Options[i] and
                // optionsPos[i] can be assigned by index without an out-of-range error.
                Options = new List<string>(4);
                Options.Add(null); Options.Add(null); Options.Add(null);
                Options.Add(null);
                questionPos = Vector2.Zero;
                optionsPos = new List<Vector2>(4);
                optionsPos.Add(Vector2.Zero);
                optionsPos.Add(Vector2.Zero);
                optionsPos.Add(Vector2.Zero);
                optionsPos.Add(Vector2.Zero);
            }
        }
        /// <summary>
        /// This have game object and a string which will corresponds to a answer.
        /// </summary>
        class GameBlock
        {
            internal GameObject block;
            internal string value;
            internal bool Checked;
            internal Vector3 initialPosition;
            internal Vector3 finalPosition;
        }
    }
    #endregion


}

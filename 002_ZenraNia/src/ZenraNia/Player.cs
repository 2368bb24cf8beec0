/*
 * Tracks one player token on a grid of blocks held in DrawingBlocks.lstRows: its row and column,
 * model position and facing, coin and mini-trophy counts, and a PlayerState that decides what each
 * update does. The constructor stores the start cell; Initialize must then run after lstRows is
 * built, and PlayerAvatar must be set before UpdatePlayer. UpdatePlayer turns a movement state
 * into one walkSpeed shift per call via MoveObj. MoveAStep adds up that distance and, at each
 * whole step, moves to the next column or, through CheckBlock, the next row, snaps the model onto
 * that block and runs CheckCurrentBlock. CheckCurrentBlock reads the block's flags and either
 * switches state or, for computer players not named Hero, adds random coins directly; Block is the
 * plain per-cell record it reads.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using ValdaLor;

namespace ZenraNia
{
    /// <summary>
    /// Holds one player's grid position, score counters and state; another class (such as
    /// GameScreen) is expected to set steps and call UpdatePlayer repeatedly to animate a move.
    /// </summary>
    public class Player
    {

        /// <summary>
        /// Raised by the CoinCount setter before the new value is stored, so a handler still reads
        /// the old count; the EventArgs is null when the count did not grow.
        /// </summary>
        public event EventHandler CoinChanged;
        /// <summary>
        /// Raised by the MiniTrophyChanged setter after the new value is stored, on every
        /// assignment, including an unchanged value.
        /// </summary>
        public event EventHandler MiniTrophyChanged;
        #region Vars
        private int noOfChristmasTreeCount = 0;
        private int totalChristmasParts = 0;

        private bool isSecondPlayerExists;
        /// <summary>
        /// When true, players whose GameObject is not named Hero skip the question, gift, basket
        /// and other pick-up states in CheckCurrentBlock and get coins added directly instead.
        /// </summary>
        private bool isComputerSpeedSelected;

        public int NoOfChristmasTreeCount { get => noOfChristmasTreeCount; set => noOfChristmasTreeCount = value; }
        public int TotalChristmasParts { get => totalChristmasParts; set => totalChristmasParts = value; }
        public bool IsSecondPlayerExists { get => isSecondPlayerExists; set => isSecondPlayerExists = value; }
        public bool IsComputerSpeedSelected { get => isComputerSpeedSelected; set => isComputerSpeedSelected = value; }

        private GameObject person;
        private ValdaLor.CustomAvatar playerAvatar;

        /// <summary>
        /// Drives UpdatePlayer: only the six movement states move the model; every other state
        /// leaves it still until some other code changes State.
        /// </summary>
        private PlayerState state;
        /// <summary>
        /// Last movement state saved when a question tag is reached, so movement can be resumed in
        /// the same direction afterwards.
        /// </summary>
        private PlayerState previousMovState;
        /// <summary>
        /// Each of these fields keeps the state the player was in just before CheckCurrentBlock
        /// switched to the matching trophy, gift, basket or non-surprising-element state.
        /// </summary>
        private PlayerState preStBeforeMinTrphState;
        private PlayerState preStBeforMainTrphState;
        private PlayerState preStBeforeBasketState;
        private PlayerState preStBeforeGiftState;
        private PlayerState preStBeforeNonSurprisingElementState;


        /// <summary>
        /// Read by QuestionScore; only the exact strings Excellent, VeryGood, Good and Average
        /// award coins, and any other value, including null, awards none.
        /// </summary>
        public string questionAccuracy;
        private GameScreen localParent;
        private string name;


        /// <summary>
        /// Remaining whole steps of the current move; MoveAStep and CheckBlock each decrement it
        /// once per completed step, and MoveObj goes idle when it reaches 0.
        /// </summary>
        public int steps = 0;

        /// <summary>
        /// Indexes into DrawingBlocks.lstRows as lstRows[currentRow][currentColumn]; currentBlock
        /// is the cell at those indices after each completed step.
        /// </summary>
        internal Block currentBlock;
        internal int currentRow;
        internal int currentColumn;
        internal int surpriseCount;
        internal int finalTrophy;
        internal int totalCrowns;
        /// <summary>
        /// Reused scratch vectors so the Z and Y adjustments and the facing rotation are written
        /// without allocating a new Vector3 on each call.
        /// </summary>
        internal Vector3 tMoveAStepPosition = Vector3.Zero;
        internal Vector3 tEulerRotForPlayer = Vector3.Zero;
        private int miniTrophyCount;
        private int coinCount;
        /// <summary>
        /// Distance walked since the last whole step; MoveAStep adds walkSpeed to it and resets it
        /// to 0 once its integer part reaches the step threshold.
        /// </summary>
        public float unitStep;
        /// <summary>
        /// Units moved per UpdatePlayer call. Example: with 0.25 a left or right step completes
        /// after four calls, when unitStep reaches 1.0.
        /// </summary>
        public float walkSpeed;
         /// <summary>
         /// Set to the state the player had just before a question tag moved it to the wheel or
         /// question state.
         /// </summary>
         public PlayerState prevPlayerState ;



        public GameObject Person
        {
            get { return person; }
            set { person = value; }
        }


        /// <summary>
        /// Only stores the start cell, parent screen and model; nothing reads the grid here, so
        /// Initialize must follow before any movement.
        /// </summary>
        internal Player(GameObject playerData, int startRow, int startColumn, GameScreen parent)
        {
            currentRow = startRow;
            currentColumn = startColumn;
            localParent = parent;
            person = playerData;
        }

        /// <summary>
        /// Places the model on the start cell, clears the facing and the coin, mini-trophy,
        /// final-trophy and tree counters, and sets Idle; lstRows must already hold the start row
        /// and column or indexing throws.
        /// </summary>
        public void Initialize()
        {
            // Setting current block as start postion
            currentBlock = DrawingBlocks.lstRows[currentRow][currentColumn];

            //Setting Player model 
            person.Position = DrawingBlocks.lstRows[currentRow][currentColumn].position;

            //Setting initial rotaions and scale 
            person.EulerRotation = Vector3.Zero;

            // Coin and mini-trophy counts are reset through their fields, so neither CoinChanged
            // nor MiniTrophyChanged is raised here.
            finalTrophy = 0;

            coinCount = 0;
            miniTrophyCount = 0;
            NoOfChristmasTreeCount = 0;
            // Assigned through the property, so SetDirection runs as well as the field update.
            State = PlayerState.Idle;
        }


        public PlayerState PreviousMovState
        {
            get { return previousMovState; }
            set { previousMovState = value; }
        }
        public PlayerState PreStBeforeMinTrphState
        {
            get { return preStBeforeMinTrphState; }
            set { preStBeforeMinTrphState = value; }
        }
        public PlayerState PreStBeforMainTrphState
        {
            get { return preStBeforMainTrphState; }
            set { preStBeforMainTrphState = value; }
        }
        public PlayerState PreStBeforeBasketState
        {
            get { return preStBeforeBasketState; }
            set { preStBeforeBasketState = value; }
        }
        public PlayerState PreStBeforeGiftState
        {
            get { return preStBeforeGiftState; }
            set { preStBeforeGiftState = value; }
        }
        public PlayerState PreStBeforeNonSurprisingElementState
        {
            get { return preStBeforeNonSurprisingElementState; }
            set { preStBeforeNonSurprisingElementState = value; }
        }

        public ValdaLor.CustomAvatar PlayerAvatar
        {
            get
            {
                return playerAvatar;
            }
            set
            {
                playerAvatar = value;
            }
        }

        /// <summary>
        /// Every assignment through this property also calls SetDirection; code in this class that
        /// writes the state field directly skips that call.
        /// </summary>
        public PlayerState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
                SetDirection();
            }
        }
        public string QuestionAccuracy
        {
            get
            {
                return questionAccuracy;
            }
            set
            {
                questionAccuracy = value;
            }
        }

        /// <summary>
        /// Writes made here through the property raise CoinChanged; CheckCurrentBlock adds
        /// computer-player coins to the field directly, so those additions raise no event.
        /// </summary>
        public int CoinCount
        {
            get
            {
                return coinCount;
            }

            set
            {
                // The comparison uses the old count, so the event fires with EventArgs on a gain
                // and with null on a loss or an unchanged value.
                if (CoinChanged != null)
                {
                    if (value > coinCount)
                    {
                        CoinChanged(this, new EventArgs());
                    }
                    else
                    {
                        CoinChanged(this, null);
                    }
                }
                coinCount = value;
            }
        }

        public int MiniTrophyCount
        {
            get
            {
                return miniTrophyCount;
            }

            set
            {
                miniTrophyCount = value;
                if (MiniTrophyChanged != null)
                {
                    MiniTrophyChanged(this, new EventArgs());
                }
            }
        }



        #endregion
        #region player updates
        /// <summary>
        /// Does nothing unless the game is in the game state and PlayEffects is not rotating;
        /// otherwise it advances a movement state by one walkSpeed shift and rebuilds the avatar's
        /// world matrix.
        /// </summary>
        public void UpdatePlayer()
        {
            if (Engine.StateOfGame == StateOfGame.game && !PlayEffects.isStartRotation)
            {
              
                // States other than the six movement states fall through, leaving the model where
                // it is but still refreshing its world matrix below.
                switch (state)
                {
                    
                    case PlayerState.Moveleft:
                        playerAvatar.CurrentAnimationType = AnimationType.Walk;
                        MoveObj(Direction.MoveLeft, steps);
                        break;
                    case PlayerState.MoveRight:
                        playerAvatar.CurrentAnimationType = AnimationType.Walk;
                        MoveObj(Direction.MoveRight, steps);
                        break;
                    case PlayerState.MoveUp:
                        playerAvatar.CurrentAnimationType = AnimationType.Walk;
                        MoveObj(Direction.MoveUp, steps);
                        break;
                    case PlayerState.MoveDown:
                        playerAvatar.CurrentAnimationType = AnimationType.Walk;
                        MoveObj(Direction.MoveDown, steps);
                        break;
                    case PlayerState.MoveFront:
                        playerAvatar.CurrentAnimationType = AnimationType.Walk;
                        MoveObj(Direction.MoveFront, steps);
                        break;
                    case PlayerState.MoveBackwards:
                        playerAvatar.CurrentAnimationType = AnimationType.Walk;
                        MoveObj(Direction.MoveBack, steps);
                        break;
                }
                
                    // Adds a half turn to the stored Y rotation before translating, so the
                    // avatar's drawn facing is the model's facing turned around.
                    playerAvatar.world = Matrix.CreateRotationY(MathHelper.Pi + Person.EulerRotation.Y) *
                                                      Matrix.CreateTranslation(Person.Position); 

            }
        }

        #endregion

        #region object movements
        /// <summary>
        /// localSteps is the steps field passed in, so the zero test and the later steps test look
        /// at the same counter before and after MoveAStep has had a chance to decrement it.
        /// </summary>
        private void MoveObj(Direction direc, float localSteps)
        {
            // Ending a move: with no steps left, the player goes Idle through the field, so
            // SetDirection is not called, and the idle facing is applied.
            if (localSteps == 0)
            {
                state = PlayerState.Idle;
                playerAvatar.CurrentAnimationType = AnimationType.Idle;
                EulerRotationsForPlayer();
            }
            else
            {
                // Left and right move along X with a threshold of 1 and count the step in place;
                // up and down move along Y with threshold 2, front and back along Z with threshold
                // 3, and those route through CheckBlock.
                if (direc == Direction.MoveLeft)
                {
                    person.Position -= new Vector3(walkSpeed, 0, 0);
                    MoveAStep(1, true);
                }
                else if (direc == Direction.MoveRight)
                {
                    person.Position += new Vector3(walkSpeed, 0, 0);
                    MoveAStep(1, true);
                }
                else if (direc == Direction.MoveUp)
                {
                    person.Position += new Vector3(0f, walkSpeed, 0);
                    MoveAStep(2, false);
                }
                else if (direc == Direction.MoveDown)
                {
                    person.Position -= new Vector3(0f, walkSpeed, 0);
                    MoveAStep(2, false);
                }
                else if (direc == Direction.MoveFront)
                {
                    person.Position -= new Vector3(0, 0, walkSpeed);
                    MoveAStep(3, false);
                }
                else if (direc == Direction.MoveBack)
                {
                    person.Position += new Vector3(0, 0, walkSpeed);
                    MoveAStep(3, false);
                }
                // Only when this shift finished the last step does the landing cell's score get
                // added to the coins.
                if (steps == 0)
                {
                    CheckForAnyItemExisting();
                }
            }
        }

        /// <summary>
        /// CheckSteps is the whole-number distance that counts as one step; countStep chooses
        /// column movement here instead of row movement in CheckBlock.
        /// </summary>
        private void MoveAStep(int CheckSteps, bool countStep)
        {
            unitStep += walkSpeed;

            // The cast truncates, so the step completes on the first call where unitStep reaches
            // the threshold but stays below the next integer. Example: walkSpeed 0.7 with
            // threshold 2 gives 0.7, 1.4, 2.1, and 2.1 truncates to 2.
            if ((int)unitStep == CheckSteps)
            {
                // Horizontal steps only change the column when the state is Moveleft or MoveRight;
                // other states decrement steps without moving the column.
                if (countStep)
                {
                    steps--;
                    if (state == PlayerState.Moveleft)
                    {
                        EulerRotationsForPlayer();
                        currentColumn--;
                    }
                    if (state == PlayerState.MoveRight)
                    {
                        EulerRotationsForPlayer();
                        currentColumn++;
                    }
                }
                else
                    CheckBlock();

                // Resetting here starts the next step's distance from zero, so any overshoot
                // beyond the threshold is dropped.
                unitStep = 0;

                // A column of -1 is replaced by the index of the block in the current row whose
                // position equals the model's rounded position.
                if (currentColumn == -1)
                    currentColumn = DrawingBlocks.lstRows[currentRow].FindIndex(b => b.position == new Vector3((float)Math.Round(person.Position.X), (float)Math.Round(person.Position.Y), (float)Math.Round(person.Position.Z)));

                currentBlock = DrawingBlocks.lstRows[currentRow][currentColumn];

                // On a cell flagged IsBothSidesHelis the column is looked up again from the
                // rounded model position before snapping.
                if (currentBlock.IsBothSidesHelis)
                    currentColumn = DrawingBlocks.lstRows[currentRow].FindIndex(b => b.position == new Vector3((float)Math.Round(person.Position.X), (float)Math.Round(person.Position.Y), (float)Math.Round(person.Position.Z)));

                // Snaps the model onto the exact block position, clearing drift from adding
                // walkSpeed many times.
                person.Position = DrawingBlocks.lstRows[currentRow][currentColumn].position;


                // Runs after the snap so the ladder moves and the Z offsets they apply start from
                // the block's exact position.
                CheckCurrentBlock();
            }
        }

        /// <summary>
        /// Adds the landing cell's score to the coins through the property, raising CoinChanged;
        /// cells with score 7 are left to QuestionScore.
        /// </summary>
        private void CheckForAnyItemExisting()
        {
            if (currentBlock.score != 7)
            {
                CoinCount = CoinCount + currentBlock.score;
            }
        }

        /// <summary>
        /// Each flag is tested in turn and later matches overwrite the state set by earlier ones,
        /// so a cell with both a station and a trophy ends in IsAtMiniTrophy.
        /// </summary>
        private void CheckCurrentBlock()
        {
            // Ladder flags call the public Move methods, which set State and facing and, for up
            // and down, move the model half a unit along Z.
            if (currentBlock.IsUpladderExisting)
            {
                MoveUp();
            }
            if (currentBlock.IsDownladderExisting)
            {
                MoveDown();
            }
            if (currentBlock.IsFrontladderExisting)
            {
                MoveFront();
            }
            if (currentBlock.IsBackWardladderExisting)
            {
                MoveBack();
            }

            if (currentBlock.IsQuestionTagExisting)
            {
                // Values 0 and 1 pick the wheel or the question state; any other value leaves the
                // state unchanged.
                int typeOfQtn = RandomVarClass.GetRandomInt(0, 2);
                
                // Human-driven players, and the object named Hero even when computer speed is
                // selected, get an interactive state; other computer players are scored right
                // away.
                if (!isComputerSpeedSelected || Person.Name == "Hero")
                {

                    // Only a movement state is kept as the state to resume, so arriving in another
                    // state keeps the previously saved one.
                    if (state == PlayerState.MoveUp || state == PlayerState.MoveDown || state == PlayerState.Moveleft
                        || state == PlayerState.MoveRight || state == PlayerState.MoveFront || state == PlayerState.MoveBackwards)
                    {
                        previousMovState = state;
                    }

                    if (typeOfQtn==0)
                    {
                        prevPlayerState = state;
                        state = PlayerState.IsAtWheelState;
                    }
                    else if(typeOfQtn == 1)
                    {
                        prevPlayerState = state;
                        state = PlayerState.IsAtQuestion;
                    }
                }
                else
                {
                    // Computer players get a random entry from Wheel.lstScores for case 0 and a
                    // random 2 to 5 otherwise, added to the field without raising CoinChanged.
                    switch (typeOfQtn)
                    {
                        case 0:
                            coinCount = coinCount + Wheel.lstScores[RandomVarClass.GetRandomInt(0, Wheel.lstScores.Count - 1)];
                            break;
                        default:
                            coinCount = coinCount + RandomVarClass.GetRandomInt(2, 5);
                            break;
                    }
                    
                    // Wheel scores can lower the total, so the count is clamped at 0.
                    if (coinCount < 0)
                    {
                        coinCount = 0;
                    }
                }
            }


            if (currentBlock.IsAnyStationExisting)
            {
                //Send Players to Station
                state = PlayerState.IsAtStation;
            }


            // A junction only interrupts the move when steps remain; landing on it with the last
            // step leaves the earlier state in place.
            if (currentBlock.IsJunctionPointExisting)
            {
                if (steps != 0)
                {
                    //Check for Junction type
                    state = PlayerState.IsAtJunction;
                } 
            }

            // Trophy states save the prior state first, so the matching PreSt property can restore
            // it afterwards.
            if (currentBlock.IsTrophyPresent)
            {
                preStBeforeMinTrphState = state;
                state = PlayerState.IsAtMiniTrophy;
            }

            if (currentBlock.IsFinalTrophyPresent)
            {
                preStBeforMainTrphState = state;
                state = PlayerState.IsAtFinalTrophy;
            }

            // Gift, basket and non-surprising-element cells follow the same split: interactive
            // state for humans and Hero, 1 to 10 random coins added directly for other computer
            // players.
            if (currentBlock.IsGiftExisting)
            {
                if (!isComputerSpeedSelected || Person.Name == "Hero")
                {
                    preStBeforeGiftState = state;
                    state = PlayerState.IsAtGift;

                }
                else
                {
                    coinCount = coinCount + RandomVarClass.GetRandomInt(1, 10);
                }
            }
            if (currentBlock.IsBasketPresent)
            {
                if (!isComputerSpeedSelected || Person.Name == "Hero")
                {
                    preStBeforeBasketState = state;
                    state = PlayerState.IsAtBasket;
                }
                else
                {
                    coinCount = coinCount + RandomVarClass.GetRandomInt(1, 10);
                }
            }

            if (currentBlock.IsNonSurprisingElementPresent)
            {
                if (!isComputerSpeedSelected || Person.Name == "Hero")
                {
                    if (!isComputerSpeedSelected || Person.Name == "Hero")
                    {
                        preStBeforeNonSurprisingElementState = state;
                        state = PlayerState.IsAtNonSurprisingElement;
                    }
                }
                else
                {
                    coinCount = coinCount + RandomVarClass.GetRandomInt(1, 10);
                }
            }

            // Boon state is entered only while TotalChristmasParts is 0 and only for objects named
            // Hero, Player1 or Player2.
            if (currentBlock.IsBoonExisting)
            {
                if (TotalChristmasParts == 0)
                {
                    if (person.Name == "Hero" || person.Name == "Player1" || person.Name=="Player2")
                    {
                        state = PlayerState.IsAtBoon;
                    }
                }
            }
        }

        /// <summary>
        /// Completes one vertical or depth step: decrements steps, advances to the next row
        /// (wrapping to row 0 after the last), finds the column under the model and then turns
        /// according to that block's blockDirection.
        /// </summary>
        private void CheckBlock()
        {
            steps--;

            // Up and down steps round Y to a whole value and shift Z by half a unit before the
            // column lookup, so the lookup can match the block.
            if (state == PlayerState.MoveUp)
            {
                tMoveAStepPosition.X = person.Position.X;
                tMoveAStepPosition.Y = (float)Math.Round(person.Position.Y);
                tMoveAStepPosition.Z = person.Position.Z - 0.5f;
                person.Position = tMoveAStepPosition;
            }

            else if (state == PlayerState.MoveDown)
            {
                tMoveAStepPosition.X = person.Position.X;
                tMoveAStepPosition.Y = (float)Math.Round(person.Position.Y);
                tMoveAStepPosition.Z = person.Position.Z + 0.5f;
                person.Position = tMoveAStepPosition;
            }


            currentRow++;

            // Rows wrap: with 10 rows, stepping from row 9 goes to row 0.
            if (currentRow == DrawingBlocks.lstRows.Count)
            {
                currentRow = 0;

            }

            // Column lookup matches the block whose position equals the model position rounded on
            // each axis, and gives -1 if none does.
            currentColumn = DrawingBlocks.lstRows[currentRow].FindIndex(b => b.position == new Vector3((float)Math.Round(person.Position.X), (float)Math.Round(person.Position.Y), (float)Math.Round(person.Position.Z)));

            // When no block matches, the row is stepped back one, or forward one from row 0, and
            // searched by exact position.
            if (currentColumn == -1)
            {
                if (currentRow > 0)
                {
                    currentRow--;
                }
                else if (currentRow <= 0)
                {
                    currentRow++;
                }

                currentColumn = DrawingBlocks.lstRows[currentRow].FindIndex(b => b.position == person.Position);
            }

            // The column is looked up once more in the possibly adjusted row by rounded position;
            // this is the value used below.
            currentColumn = DrawingBlocks.lstRows[currentRow].FindIndex(b => b.position == new Vector3((float)Math.Round(person.Position.X), (float)Math.Round(person.Position.Y), (float)Math.Round(person.Position.Z)));


            currentBlock = DrawingBlocks.lstRows[currentRow][currentColumn];

            // Blocks whose direction is not one of these four cases leave the current state
            // unchanged.
            switch (currentBlock.blockDirection)
            {
                case BlockDirection.MoveLeft:
                    MoveLeft();
                    break;
                case BlockDirection.MoveRight:
                    MoveRight();
                    break;
                case BlockDirection.MoveFront:
                    MoveFront();
                    break;
                case BlockDirection.MoveBackward:
                    MoveBack();
                    break;
            }
        }
        #endregion

        #region Player Object Movements
        /// <summary>
        /// Sets MoveUp, faces the model, rounds Y to a whole value and moves it half a unit toward
        /// negative Z; MoveDown does the same toward positive Z.
        /// </summary>
        public void MoveUp()
        {
            State = PlayerState.MoveUp;
            EulerRotationsForPlayer();
            tMoveAStepPosition.X = person.Position.X;
            tMoveAStepPosition.Y = (float)Math.Round(person.Position.Y);
            tMoveAStepPosition.Z = person.Position.Z - 0.5f;
            person.Position = tMoveAStepPosition;
        }

        public void MoveDown()
        {
            State = PlayerState.MoveDown;
            EulerRotationsForPlayer();
            tMoveAStepPosition.X = person.Position.X;
            tMoveAStepPosition.Y = (float)Math.Round(person.Position.Y);
            tMoveAStepPosition.Z = person.Position.Z + 0.5f;
            person.Position = tMoveAStepPosition;
        }

        /// <summary>
        /// Left, right, front and back only set the state and facing; the actual shifting happens
        /// later in UpdatePlayer.
        /// </summary>
        public void MoveLeft()
        {
            State = PlayerState.Moveleft;
            EulerRotationsForPlayer();
        }

        public void MoveRight()
        {
            State = PlayerState.MoveRight;
            EulerRotationsForPlayer();
        }

        public void MoveFront()
        {
            State = PlayerState.MoveFront;
            EulerRotationsForPlayer();
        }

        public void MoveBack()
        {
            State = PlayerState.MoveBackwards;
            EulerRotationsForPlayer();
        }

        /// <summary>
        /// Sets the model's Y rotation from the current state; the up, down and front states share
        /// one facing, and states without a case keep the current rotation.
        /// </summary>
        public void EulerRotationsForPlayer()
        {
            switch (state)
            {
                // Y values are radians, about π and π/2, matching the MathHelper.Pi offset applied
                // when the world matrix is built.
                case PlayerState.MoveUp:
                    tEulerRotForPlayer.X = 0;
                    tEulerRotForPlayer.Y = 3.14f;
                    tEulerRotForPlayer.Z = 0;

                    person.EulerRotation = tEulerRotForPlayer;

                    break;
                case PlayerState.MoveDown:
                    tEulerRotForPlayer.X = 0;
                    tEulerRotForPlayer.Y = 3.14f;
                    tEulerRotForPlayer.Z = 0;

                    person.EulerRotation = tEulerRotForPlayer;


                    break;
                case PlayerState.Moveleft:
                    tEulerRotForPlayer.X = 0;
                    tEulerRotForPlayer.Y = -1.57f;
                    tEulerRotForPlayer.Z = 0;

                    person.EulerRotation = tEulerRotForPlayer;


                    break;
                case PlayerState.MoveRight:
                    tEulerRotForPlayer.X = 0;
                    tEulerRotForPlayer.Y = 1.57f;
                    tEulerRotForPlayer.Z = 0;

                    person.EulerRotation = tEulerRotForPlayer;


                    break;
                case PlayerState.MoveFront:
                    tEulerRotForPlayer.X = 0;
                    tEulerRotForPlayer.Y = 3.14f;
                    tEulerRotForPlayer.Z = 0;

                    person.EulerRotation = tEulerRotForPlayer;

                    break;
                case PlayerState.MoveBackwards:
                    tEulerRotForPlayer.X = 0;
                    tEulerRotForPlayer.Y = 0;
                    tEulerRotForPlayer.Z = 0;

                    person.EulerRotation = tEulerRotForPlayer;

                    break;
                case PlayerState.Idle:
                    tEulerRotForPlayer.X = 0;
                    tEulerRotForPlayer.Y = 0f;
                    tEulerRotForPlayer.Z = 0;

                    person.EulerRotation = tEulerRotForPlayer;
                    break;
                case PlayerState.IsAtQuestion:
                    tEulerRotForPlayer.X = 0;
                    tEulerRotForPlayer.Y = 0;
                    tEulerRotForPlayer.Z = 0;

                    person.EulerRotation = tEulerRotForPlayer;

                    break;
                case PlayerState.IsAtWheelState:
                    tEulerRotForPlayer.X = 0;
                    tEulerRotForPlayer.Y = 0;
                    tEulerRotForPlayer.Z = 0;

                    person.EulerRotation = tEulerRotForPlayer;

                    break;
                // Ladder, junction, gift and station states keep whatever rotation the model
                // already has.
                case PlayerState.IsAtLadder:
                    break;
                case PlayerState.IsAtJunction:
                    break;
                case PlayerState.IsAtGift:
                    break;
                case PlayerState.IsAtStation:
                    break;
            }
        }

        private void SetDirection()
        {
            switch (state)
            {
                case PlayerState.Moveleft:
                    break;
                case PlayerState.MoveRight:
                    break;
                case PlayerState.MoveUp:
                    break;
                case PlayerState.MoveDown:
                    break;
            }
        }

        /// <summary>
        /// Awards 5, 4, 3 or 2 coins for the four accuracy strings, only when the current block's
        /// score is 7, and through the property so CoinChanged is raised.
        /// </summary>
        public void QuestionScore()
        {
            if (currentBlock.score == 7)
            {
                if (questionAccuracy == "Excellent")
                {
                    CoinCount = CoinCount + 5;
                }
                else if (questionAccuracy == "VeryGood")
                {
                    CoinCount = CoinCount + 4;
                }
                else if (questionAccuracy == "Good")
                {
                    CoinCount = CoinCount + 3;
                }
                else if (questionAccuracy == "Average")
                {
                    CoinCount = CoinCount + 2;
                }
            }
        }
        #endregion
    }


    /// <summary>
    /// Data for one grid cell: its model, position, the direction it turns a player to, and flags
    /// that CheckCurrentBlock and CheckBlock read.
    /// </summary>
    public class Block
    {
        public GameObject model;

        /// <summary>
        /// Must equal the rounded model position for the Player lookups in MoveAStep and CheckBlock
        /// to find this block.
        /// </summary>
        public Vector3 position;
        internal string modelName;
        /// <summary>
        /// Read by CheckBlock after a vertical or depth step to turn the player left, right, front
        /// or backward.
        /// </summary>
        public BlockDirection blockDirection;
        /// <summary>
        /// The four ladder flags are read by CheckCurrentBlock and trigger the matching MoveUp,
        /// MoveDown, MoveFront or MoveBack call on arrival.
        /// </summary>
        public bool IsUpladderExisting;
        public bool IsDownladderExisting;
        public bool IsFrontladderExisting;
        public bool IsBackWardladderExisting;
        public bool IsGemExisting;
        public bool IsJunctionPointExisting;
        public JunctionType junctionType;

        public bool IsQuestionTagExisting;
        public bool IsAnyStationExisting;
        public bool IsGiftExisting;
        public bool IsTrophyPresent;
        public bool IsFinalTrophyPresent;
        public bool LeftHelistationExisting;
        public bool RightHelistationExisting;
        public bool UpHelistationExisting;
        public bool DownHelistationExisting;
        public bool FrontHelistationExisting;
        public bool BackwardHelistationExisting;
        public bool IsBasketPresent;
        public bool IsNonSurprisingElementPresent;
        public bool IsBoonExisting;

        // To store the block score
        public int score;
        /// <summary>
        /// When set, MoveAStep re-finds the player's column from the rounded model position before
        /// snapping to this row.
        /// </summary>
        public bool IsBothSidesHelis;
    }
}

/*
 * Tracks one board token: its cell in DrawingBlocks.lstRows, its movement state and its coin,
 * trophy and Christmas counters. Each frame UpdatePlayer moves the GameObject by walkSpeed in the
 * direction named by the state, through MoveObj. MoveAStep adds up that distance in unitStep and,
 * once a whole block is covered, decrements steps, updates the row or column, snaps to the block
 * and calls CheckCurrentBlock. CheckCurrentBlock can turn the token onto a ladder or switch it
 * into a stop state (question, wheel, station, junction, trophy, gift, basket and others), saving
 * the interrupted state in a PreSt field. Initialize must run after lstRows is filled, and
 * PlayerAvatar, walkSpeed and steps must be set before movement starts.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using ValdaLor;

namespace MarioPartyGame
{
    public class Player
    {
        /// <summary>
        /// Reset to zero by Initialize; no other member here changes it.
        /// </summary>
        int noOfChristmasTreeCount = 0;
        public int NoOfChristmasTreeCount
        {
            get { return noOfChristmasTreeCount; }
            set { noOfChristmasTreeCount = value; }
        }
        /// <summary>
        /// Read only by the boon check in CheckCurrentBlock, which needs it to be zero before the
        /// boon state is entered.
        /// </summary>
        int totalChristmasParts = 0;

        public int TotalChristmasParts
        {
            get { return totalChristmasParts; }
            set { totalChristmasParts = value; }
        }

      #region Fields
        bool isSecondPlayerExists;
        GameObject person;
        CustomAvatar playerAvatar;
        /// <summary>
        /// Movement code writes this field directly, so those changes skip the State setter and its
        /// SetDirection call.
        /// </summary>
        PlayerState state;
        /// <summary>
        /// Written only when a question block is reached while one of the six move states is
        /// active.
        /// </summary>
        PlayerState previousMovState;
        /// <summary>
        /// Each of these PreSt fields holds the state that was overwritten when the matching stop
        /// state was entered in CheckCurrentBlock, so other code can resume the walk from it.
        /// </summary>
        PlayerState preStBeforeMinTrphState;
        PlayerState preStBeforMainTrphState;
        PlayerState preStBeforeBasketState;
        PlayerState preStBeforeGiftState;
        PlayerState preStBeforeNonSurprisingElementState;
        /// <summary>
        /// Raised from the CoinCount setter on every assignment, including compound additions and
        /// unchanged values.
        /// </summary>
        public event EventHandler CoinChanged;
        public event EventHandler MiniTrophyChanged;
        public string questionAccuracy;

        /// <summary>
        /// Scratch vectors reused to build a new position or rotation before it is assigned to the
        /// GameObject.
        /// </summary>
        internal Vector3 tMoveAStepPosition = Vector3.Zero;
        internal Vector3 tEulerRotForPlayer = Vector3.Zero;
        GameScreen localParent;
        string name;
        /// <summary>
        /// Blocks left to walk. It is decremented once per completed block, the landing block's
        /// coins are awarded when it reaches zero, and MoveObj drops to Idle when it is zero.
        /// </summary>
        public int steps;

        #endregion

        #region Internal var Declarations

        /// <summary>
        /// The token's grid position: currentBlock is lstRows[currentRow][currentColumn], refreshed
        /// after each completed block.
        /// </summary>
        internal Block currentBlock;
        internal int currentRow;
        internal int currentColumn;
        internal int surpriseCount;
        internal int finalTrophy;
        internal int totalCrowns;
        #endregion

        #region Public Properties
        /// <summary>
        /// Flag to check second player existence.
        /// </summary>
        public bool IsSecondPlayerExists
        {
            get { return isSecondPlayerExists; }
            set { isSecondPlayerExists = value; }
        }
        /// <summary>
        /// Game Object Assigned to a Player.
        /// </summary>
        public GameObject Person
        {
            get { return person; }
            set { person = value; }
        }
        public CustomAvatar PlayerAvatar
        {
            get { return playerAvatar; }
            set { playerAvatar = value; }
        }
        /// <summary>
        /// Property to set the Player State
        /// </summary>
        public PlayerState State
        {
            get { return state; }
            set 
            { 
                // The value is stored before SetDirection runs, so SetDirection sees the new
                // state.
                state = value;
                SetDirection(); 
            }
        }
        /// <summary>
        /// Player State before player moves in to question state
        /// </summary>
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
        public string QuestionAccuracy
        {
            get { return questionAccuracy; }
            set { questionAccuracy = value; }
        }
        int coinCount;
        public int CoinCount
        {
            get{return coinCount;}
            set 
            { 
                // Setting CoinCount always notifies listeners. Initialize clears the field
                // directly, so resetting raises no event.
                coinCount = value; 
                if(CoinChanged!=null)
                {
                    CoinChanged(this,new EventArgs());
                }
            }
        }
        int miniTrophyCount;
        public int MiniTrophyCount
        {
            get { return miniTrophyCount; }
            set 
            { miniTrophyCount = value;
            // Same notify-on-set rule as CoinCount; Initialize bypasses it by writing the field.
            if (MiniTrophyChanged != null)
            {
                MiniTrophyChanged(this, new EventArgs());
            }
            }
        }
        #endregion

        #region Local Data
        /// <summary>
        /// Local data for unit moving steps.
        /// </summary>
        public float unitStep;
        /// <summary>
        /// Local data for Walk speed of a player
        /// </summary>
        public float walkSpeed;
        /// <summary>
        /// Local data to copy prev player state in one position.
        /// </summary>
        public PlayerState prevPlayerState;
        #endregion

        #region Methods
#region Constructor and Initialize
        /// <summary>
        /// Only stores the starting cell, screen and GameObject. Placing the token on the board is
        /// left to Initialize.
        /// </summary>
        internal Player(GameObject playerData, int startRow, int startColumn,GameScreen parent)
        {
            this.currentRow = startRow;
            this.currentColumn = startColumn;
            this.localParent = parent;
            this.person = playerData;
        }
        public void Initialize()
        {
            // Requires lstRows to be populated and the start row and column to be in range, or the
            // indexer throws.
            currentBlock = DrawingBlocks.lstRows[currentRow][currentColumn];
            person.Position = DrawingBlocks.lstRows[currentRow][currentColumn].position;
            person.EulerRotation = Vector3.Zero;
            finalTrophy = 0;
            coinCount = 0;
            miniTrophyCount = 0;
            NoOfChristmasTreeCount = 0;
            // Assigned through the property, unlike the counters above, so SetDirection runs.
            State = PlayerState.Idle;
        }
#endregion

#region Update Methods
        public void UpdatePlayer()
        {
            // Nothing moves while the game is not in its OnGame state or while PlayEffects reports
            // a start rotation.
            if (Engine.StateOfGame == StateOfGame.OnGame && PlayEffects.isStartRotation==false)
            {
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
                // Rotation is applied before translation, so the avatar turns about its own origin
                // and is then placed at Position. The extra Pi is added to the GameObject's yaw
                // only for the avatar's world matrix.
                playerAvatar.world =
                Matrix.CreateRotationY(MathHelper.Pi + Person.EulerRotation.Y) *
                   Matrix.CreateTranslation(Person.Position);

            }


        }
        /// <summary>
        /// Each call moves one frame's worth (walkSpeed). Left and right use a threshold of 1 and
        /// count steps in place; up and down use 2, and front and back use 3, and these go through
        /// CheckBlock. With walkSpeed 0.25, a left move completes a block after four frames
        /// (unitStep 1.0), and an up move after eight.
        /// </summary>
        private void MoveObj(Direction direc, float localSteps)
        {
            if (localSteps != 0)
            {

                if (direc == Direction.MoveLeft)//if direction is left move the object left
                {
                    {
                        person.Position -= new Vector3(walkSpeed, 0f, 0f);
                        MoveAStep(1,true);
                    }
                }
                else if (direc == Direction.MoveRight)//if direction is right move the object right
                {
                    {
                        person.Position += new Vector3(walkSpeed, 0f, 0f);
                        MoveAStep(1,true);
                    }
                }
                else if (direc == Direction.MoveUp)//if direction is up move the object Up
                {
                    person.Position += new Vector3(0f, walkSpeed, 0f);
                    MoveAStep(2,false);
                }
                else if (direc == Direction.MoveDown)//if direction is down move the object down
                {
                    person.Position -= new Vector3(0f, walkSpeed, 0f);
                    MoveAStep(2,false);
                }
                else if (direc == Direction.MoveFront)//if direction is front move the object front
                {
                    person.Position -= new Vector3(0f, 0f, walkSpeed);
                    MoveAStep(3,false);
                }
                else if (direc == Direction.MoveBack)//if direction is back move the object back
                {
                    person.Position += new Vector3(0f, 0f, walkSpeed);
                    MoveAStep(3,false);
                }
                // steps may have just been decremented by MoveAStep above, so coins are added on
                // the same frame the last block is finished.
                if(steps==0)
                {
                    CheckForAnyItemExisting();
                }
            }
            else
            {
                
                // The field is written directly, so SetDirection is not called.
                // EulerRotationsForPlayer then resets the yaw to zero for Idle.
                state = PlayerState.Idle;
                playerAvatar.CurrentAnimationType = AnimationType.Idle;
                EulerRotationsForPlayer();
            }
        }
        private void MoveAStep(int CheckSteps, bool countStep)
        {
            // unitStep carries over between frames and is cleared only when a block completes.
            unitStep += walkSpeed;
            {
                // The truncated sum must land exactly on CheckSteps, so walkSpeed must be a value
                // whose running total hits that integer. For example, 0.25 reaches 1, 2 and 3
                // exactly.
                if ((int)unitStep == CheckSteps)
                {

                    // Counting is used only for left and right moves. These stay in the same row
                    // and shift the column by one. The other directions go through CheckBlock,
                    // which changes the row.
                    if (countStep)//Instead of CheckBlock() method, just reduce the count of steps.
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
                    {
                        CheckBlock();//Checks current block direction 
                    }
                    unitStep = 0;

                    // A column of -1 comes from stepping left past column 0 or from a failed
                    // lookup. The column is then found again by matching the rounded position
                    // against the blocks of the current row, so that position must match a block
                    // there.
                    if (currentColumn == -1)
                    {
                        this.currentColumn = DrawingBlocks.lstRows[this.currentRow].FindIndex(b => b.position ==
                            new Vector3((float)Math.Round(person.Position.X), (float)Math.Round(person.Position.Y), (float)Math.Round(person.Position.Z)));

                    }

                    currentBlock = DrawingBlocks.lstRows[currentRow][currentColumn];
                    // On these blocks the counted column is not trusted, and the column is taken
                    // from the rounded position instead.
                    if (currentBlock.IsBothSidesHelis)
                    {

                        this.currentColumn = DrawingBlocks.lstRows[this.currentRow].FindIndex(b => b.position ==
                          new Vector3((float)Math.Round(person.Position.X), (float)Math.Round(person.Position.Y), (float)Math.Round(person.Position.Z)));

                    }

                    // Snapping to the block's stored position removes the drift left by adding
                    // walkSpeed many times.
                    person.Position = DrawingBlocks.lstRows[currentRow][currentColumn].position;

                    // This runs after the snap, so any ladder offset or stop state starts from the
                    // exact block position.
                    CheckCurrentBlock();
                }
            }
        }
#endregion

#region Additional Methods
       
        private void CheckForAnyItemExisting()
        {
            // Blocks with score 7 add nothing here; QuestionScore awards coins for them instead.
            // Negative scores lower CoinCount, and the setter raises CoinChanged.
            if (currentBlock.score != 7)
            {
                CoinCount += currentBlock.score;
            }
        }
        private void CheckCurrentBlock()
        {
            // Ladder checks call the Move methods, which set State through the property and, for
            // up and down, shift Z by 0.5.
            if (currentBlock.IsUpladderExisting) { MoveUp(); }
            if (currentBlock.IsDownladderExisting) { MoveDown(); }
            if (currentBlock.IsFrontladderExisting) { MoveFront(); }
            if (currentBlock.IsBackWardladderExisting) { MoveBack(); }

            // The checks run in a fixed order and each one overwrites state, so the last match
            // wins. A block with both a gift and a basket ends in IsAtBasket, with
            // preStBeforeBasketState holding IsAtGift.
            if (currentBlock.IsQuestionTagExisting)
            {
                if (state == PlayerState.MoveUp ||
                   state == PlayerState.MoveDown ||
                    state == PlayerState.Moveleft ||
                    state == PlayerState.MoveRight ||
                    state==PlayerState.MoveFront||
                    state==PlayerState.MoveBackwards)
                {
                    this.previousMovState = state;
                }

                // Only the results 0 and 1 are handled; any other value leaves state as it was.
                int randomVal = RandomVarClass.GetRandomInt(0, 2);
                { 
                    if (randomVal == 0)
                    {
                        
                        this.prevPlayerState = state;
                        state = PlayerState.IsAtWheelState;
                    }
                    else if (randomVal == 1)
                {
                    this.prevPlayerState = state;
                    state = PlayerState.IsAtQuestion;    
                }
                }
            }
            if (currentBlock.IsAnyStationExisting) 
            {
                state = PlayerState.IsAtStation; 
            }
            if (currentBlock.IsJunctionPointExisting)
            {
                // A junction stops the token only if steps remain. Landing on it with the last
                // step does not stop there.
                if (this.steps != 0)
                {
                    state = PlayerState.IsAtJunction; 
                }
            }
            if (currentBlock.IsTrophyPresent)
            {
                preStBeforeMinTrphState=state;
                state = PlayerState.IsAtMiniTrophy;
            }
            if (currentBlock.IsFinalTrophyPresent)
            {
                preStBeforMainTrphState = state;
                state = PlayerState.IsAtFinalTrophy;
            }
            if (currentBlock.IsGiftExisting)
            {
                preStBeforeGiftState = state;
                state = PlayerState.IsAtGift;
            }
            if (currentBlock.IsBasketPresent)
            {
                preStBeforeBasketState = state;
                state = PlayerState.IsAtBasket;
            }
            if (currentBlock.IsNonSurprisingElementPresent)
            {
                preStBeforeNonSurprisingElementState = state;
                state = PlayerState.IsAtNonSurprisingElement;
            }
            // The boon state needs no collected Christmas parts and a GameObject named "Hero",
            // "Player1" or "Player2". Unlike the other stops, it saves no previous state.
            if (currentBlock.IsBoonExisting && this.TotalChristmasParts==0 &&
                (this.Person.Name =="Hero"||
                this.Person.Name=="Player1"||
                this.Person.Name=="Player2"))
            {
                state = PlayerState.IsAtBoon;
            }
        }
       
        /// <summary>
        /// Updates the block direction of a player
        /// </summary>
        private void CheckBlock()
        {
            // Runs when a vertical, front or back move completes a block. The row always advances
            // by one, wrapping to 0 after the last row, whatever the direction. Up and down also
            // shift Z by 0.5 in the direction of travel and round Y. The column is found by
            // matching X and the rounded Y and Z.
            steps--;
           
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
            this.currentRow++;
            
            
            if (currentRow == DrawingBlocks.lstRows.Count)
            {
                currentRow = 0;
            }
            this.currentColumn = DrawingBlocks.lstRows[this.currentRow].FindIndex(b => b.position ==
                            new Vector3(person.Position.X, (float)Math.Round(person.Position.Y), (float)Math.Round(person.Position.Z)));
            
            // If no block matches in the new row, the search moves one row back, or forward when
            // at row 0.
            if (currentColumn == -1)
            {
                if (this.currentRow > 0)
                {
                    this.currentRow--;
                }
                else if (this.currentRow <= 0)
                {
                    this.currentRow++;
                }
                this.currentColumn = DrawingBlocks.lstRows[this.currentRow].FindIndex(b => b.position == person.Position);
                
            }
            // The column is looked up again in the row chosen above using the rounded Y and Z. The
            // block found here decides the turn below.
            this.currentColumn = DrawingBlocks.lstRows[this.currentRow].FindIndex(b => b.position ==
                           new Vector3(person.Position.X, (float)Math.Round(person.Position.Y), (float)Math.Round(person.Position.Z)));
            currentBlock = DrawingBlocks.lstRows[currentRow][currentColumn];
            // Only horizontal, front and backward block directions change the state. Any other
            // value keeps the current move, so vertical travel continues to the next block.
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
        /// <summary>
        /// Moving the player following "Up" direction
        /// </summary>
        public void MoveUp()
        {
            // Sets the state through the property, faces the token, rounds Y and shifts Z by -0.5.
            // CheckBlock applies the same offset again when the block completes.
            State = PlayerState.MoveUp;
            EulerRotationsForPlayer();
            tMoveAStepPosition.X = person.Position.X;
            tMoveAStepPosition.Y = (float)Math.Round(person.Position.Y);
            tMoveAStepPosition.Z = person.Position.Z - 0.5f;
            person.Position = tMoveAStepPosition;
            
            
           
        }
         /// <summary>
        /// Moving the player following "Down" direction
        /// </summary>
        public void MoveDown()
         {
             // Mirrors MoveUp, but shifts Z by +0.5.
             State = PlayerState.MoveDown;
             EulerRotationsForPlayer();
             tMoveAStepPosition.X = person.Position.X;
             tMoveAStepPosition.Y = (float)Math.Round(person.Position.Y);
             tMoveAStepPosition.Z = person.Position.Z + 0.5f;
             person.Position = tMoveAStepPosition;

            
         }
        /// <summary>
        /// Moving the player following "Left" Direction
        /// </summary>
        public void MoveLeft()
        {
            // Only the state and facing change here. MoveObj moves the position in later
            // UpdatePlayer calls.
            State = PlayerState.Moveleft;
            EulerRotationsForPlayer();
            
           
            
        }
        /// <summary>
        /// Moving the player following "Right" direction
        /// </summary>
        public void MoveRight()
        {
            State = PlayerState.MoveRight;
            EulerRotationsForPlayer();
           
        }
        /// <summary>
        /// Front and back moves go through CheckBlock each block, because MoveObj uses a threshold
        /// of 3 for them.
        /// </summary>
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
        /// Updates the Euler rotations for a player according to their movement direction.
        /// </summary>
        public void EulerRotationsForPlayer()
        {
            // Yaw is in radians: about Pi for up, down and front, about -Pi/2 for left, Pi/2 for
            // right, and 0 for backwards, idle, question and wheel. Every other state keeps the
            // current rotation.
            switch (state)
            {
                case PlayerState.MoveUp:
                    tEulerRotForPlayer.X = 0f;
                    tEulerRotForPlayer.Y = 3.14f;
                    tEulerRotForPlayer.Z = 0f;
                    person.EulerRotation = tEulerRotForPlayer;
                    break;
                case PlayerState.MoveDown:
                    tEulerRotForPlayer.X = 0f;
                    tEulerRotForPlayer.Y = 3.14f;
                    tEulerRotForPlayer.Z = 0f;
                    person.EulerRotation = tEulerRotForPlayer;
                    break;
                case PlayerState.Moveleft:
                    tEulerRotForPlayer.X = 0f;
                    tEulerRotForPlayer.Y = -1.57f;
                    tEulerRotForPlayer.Z = 0f;
                    person.EulerRotation = tEulerRotForPlayer;
                    break;
                case PlayerState.MoveRight:
                    tEulerRotForPlayer.X = 0f;
                    tEulerRotForPlayer.Y = 1.57f;
                    tEulerRotForPlayer.Z = 0f;
                    person.EulerRotation = tEulerRotForPlayer;
                    break;
                case PlayerState.MoveFront:
                    tEulerRotForPlayer.X = 0f;
                    tEulerRotForPlayer.Y = 3.14f;
                    tEulerRotForPlayer.Z = 0f;
                    person.EulerRotation = tEulerRotForPlayer;
                    break;
                case PlayerState.MoveBackwards:
                    tEulerRotForPlayer.X = 0f;
                    tEulerRotForPlayer.Y = 0f;
                    tEulerRotForPlayer.Z = 0f;
                    person.EulerRotation = tEulerRotForPlayer;
                    break;
                case PlayerState.Idle:
                    tEulerRotForPlayer.X = 0f;
                    tEulerRotForPlayer.Y = 0f;
                    tEulerRotForPlayer.Z = 0f;
                    person.EulerRotation = tEulerRotForPlayer;
                    break;
                case PlayerState.IsAtQuestion:
                    tEulerRotForPlayer.X = 0f;
                    tEulerRotForPlayer.Y = 0f;
                    tEulerRotForPlayer.Z = 0f;
                    person.EulerRotation = tEulerRotForPlayer;
                    break;
                case PlayerState.IsAtWheelState:
                    tEulerRotForPlayer.X = 0f;
                    tEulerRotForPlayer.Y = 0f;
                    tEulerRotForPlayer.Z = 0f;
                    person.EulerRotation = tEulerRotForPlayer;
                    break;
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
        public void QuestionScore()
        {
           
            // Bonus coins are given only on score-7 blocks, and QuestionAccuracy must be set
            // before the call. Excellent gives 5, VeryGood 4, Good 3 and Average 2; any other
            // string, or null, gives nothing.
            if (currentBlock.score == 7)
            {
                if (questionAccuracy == "Excellent")
                {
                    CoinCount += 5;
                }
                else if (questionAccuracy == "VeryGood")
                {
                    CoinCount += 4;
                }
                else if (questionAccuracy == "Good")
                {
                    CoinCount += 3;
                }
                else if (questionAccuracy == "Average")
                {
                    CoinCount += 2;
                }
            }
        }
       
      #endregion
#endregion
    }
}

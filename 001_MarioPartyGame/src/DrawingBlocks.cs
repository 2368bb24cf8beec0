using System.Collections.Generic;
using ValdaLor;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;

namespace MarioPartyGame
{
    /// <summary>
    /// Static builder for the whole board. All state is shared across calls, so rows, ladders and
    /// helistations must be added in one sequence per level, with Reset called between levels.
    /// </summary>
    public static class DrawingBlocks
    {
        // A list which contains all the objects for surprise game blocks.
        public static List<GameObject> GameObjBlocks = new List<GameObject>();

        // A list which contains all the objects for Helistation blocks.
        public static List<GameObject> Helistations = new List<GameObject>();

        //A list which contains Ladders Objects.
        public static List<GameObject> Ladders = new List<GameObject>();

        //A list which contains Slide Ladders Objects.
        public static List<GameObject> Slides = new List<GameObject>();

        //A list which contains Bridges Objects.
        public static List<GameObject> Bridges = new List<GameObject>();

        // A list which contains all the Transits Objects
        public static List<GameObject> TransitBoard = new List<GameObject>();
        
        // A list which contains all the other lists inside which there are other surprise game blocks.
        // This will act like a whole Level.
        public static List<List<Block>> lstRows = new List<List<Block>>();

        // Tmp Vector3 which are used to store values for Ladders and Helistations.
        static Vector3 tLadderPosition = Vector3.Zero;
        /// <summary>
        /// Scratch vector reused by every AddHeliStation call; each case overwrites all three
        /// components before it is read.
        /// </summary>
        static Vector3 tHeliStationPosition = Vector3.Zero;
        /// <summary>
        /// Offset that lifts a transit board one unit above its helistation for the right, up, left
        /// and down cases.
        /// </summary>
        static Vector3 tTransitUpdatedPos = new Vector3(0, 1, 0);

        //Holds the Root Element from the Aninmations, so we can recurrsuvely traverse the elements.
        public static GameScreen parent;

        /// <summary>
        /// Temp model.
        /// </summary>
        static Microsoft.Xna.Framework.Graphics.Model localModelName;

        /// <summary>
        /// Cotains the udpated block position to be adiitonally added to the Starting Block Position at the time of adding Row.
        /// </summary>
        private static Vector3 updatedBlockPos;
        
        /// <summary>
        /// Contains a list of scores so all the blocks will be upadated accordingly from 1 to 7.
        /// </summary>
        public static List<int> lstOfScores;

        /// <summary>
        /// It is used to identify the the current block number we are adding at the time of drawing.
        /// </summary>
        public static int BlockCount = 0;

        /// <summary>
        /// It is used to keep the track of added Helistations.
        /// </summary>
        public static int HelistationCount = 0;

        /// <summary>
        /// Holds current count of the drawn blocksScores so it will be used to increment the index of lstOfScores.
        /// </summary>
        public static int scoreIndex = 0;

        /// <summary>
        ///  It is used to keep the track of added ladders.
        /// </summary>
        public static int LadderCount = 0;
        /// <summary>
        /// It is used to keep the track of added Slides.
        /// </summary>
        public static int SlidesCount = 0;
        /// <summary>
        /// It is used to keep the track of added Bridges.
        /// </summary>
        public static int BridgesCount = 0;

        // Used to Identify the max and min position in the level so we can create the boundries for it.
        public static Vector3 minPosBlock;
        /// <summary>
        /// Only X of the minimum and X, Y and Z of the maximum are ever updated; Z tracks the
        /// smallest value because the board grows toward negative Z.
        /// </summary>
        public static Vector3 maxPosBlock;

        /// <summary>
        /// Set to the block count of the most recent AddRow call, so it reflects only the last row
        /// added.
        /// </summary>
        static int noOfBlocksToDesign;
        public static int NoOfBlocksToDesign
        {
            get { return noOfBlocksToDesign; }
            set { noOfBlocksToDesign = value; }
        }
        #region To add a Row Overloaded Methods

        /// <summary>
        /// Adds a Row of Blocks.
        /// </summary>
        /// <param name="startingPos">Starting Point of the row.</param>
        /// <param name="noOfBlocks">No of blocks in the row.</param>
        /// <param name="firstDirection">Used for the 1st part of the row with respect to break point.</param>
        /// <param name="breakpointIndex">index of a block after which we want the direction of blocks to be changed.</param>
        /// <param name="secondDirection">Direction for the Later part of the row.</param>
        public static void AddRow(Vector3 startingPos, int noOfBlocks, BlockDirection firstDirection, int breakpointIndex, BlockDirection secondDirection)
        {
            // Each block sits one unit to the right of the previous one, so a row of 4 starting at
            // (2,0,-3) fills X = 2, 3, 4, 5.
            updatedBlockPos = startingPos;
            // Overwritten by every row, never accumulated.
            noOfBlocksToDesign = noOfBlocks;

            List<Block> blocks = new List<Block>();

            // Adding the Blocks.
            for (int i = 0; i < noOfBlocks; i++)
            {
                Block block = new Block();
                // Blocks are taken from GameObjBlocks in order. The list must hold at least as
                // many objects as the total of all rows, or indexing throws.
                block.model = GameObjBlocks[BlockCount];
                BlockCount++;
                block.position = updatedBlockPos;
                block.model.Position = block.position;
                // Scores are consumed sequentially across all rows, so lstOfScores needs one entry
                // per block in the level.
                block.score = lstOfScores[scoreIndex];
                if (i == breakpointIndex)
                {
                    // The breakpoint block never keeps a question-mark score. A 7 there becomes 1
                    // before the tag check below, so it gets no question tag.
                    if (block.score == 7)
                    {
                        block.score = 1;
                    }

                }
                // The breakpoint block itself still uses firstDirection; only blocks after it
                // turn. With breakpointIndex 2, blocks 0 to 2 take the first direction and 3
                // onward take the second.
                if (i > breakpointIndex)
                {
                    block.blockDirection = secondDirection;
                }
                else
                {
                    block.blockDirection = firstDirection;
                }

                // A score of 7 marks a surprise square.
                if (block.score == 7)
                    block.IsQuestionTagExisting = true;

                scoreIndex++;
                blocks.Add(block);
                updatedBlockPos = updatedBlockPos + new Vector3(1, 0, 0);
            }

            // Updating the Boundry of the Blocks.
            if (minPosBlock.X > blocks[0].position.X)
            {
                minPosBlock.X = blocks[0].position.X;
            }

            // noOfBlocks must be at least 1; with 0 the loop adds nothing and blocks[0] or
            // blocks[-1] throws.
            if (maxPosBlock.X < blocks[noOfBlocks - 1].position.X)
            {
                maxPosBlock.X = blocks[noOfBlocks - 1].position.X;
            }

            if (maxPosBlock.Y< blocks[noOfBlocks - 1].position.Y)
            {
                maxPosBlock.Y = blocks[noOfBlocks - 1].position.Y;
            }

            // Keeps the most negative Z, since deeper rows lie further along negative Z.
            if (maxPosBlock.Z> blocks[noOfBlocks - 1].position.Z)
            {
                maxPosBlock.Z = blocks[noOfBlocks - 1].position.Z;
            }

            // Adding the blocks to the list so These will be already drawn for at the start.
            lstRows.Add(blocks);
        }

        /// <summary>
        /// Adds a Row of Blocks.
        /// </summary>
        /// <param name="startingPos">Starting Point of the row.</param>
        /// <param name="noOfBlocks">No of blocks in the row.</param>
        public static void AddRow(Vector3 startingPos, int noOfBlocks, BlockDirection blkDirection)
        {
            // Single-direction variant: every block gets blkDirection and scores are kept as
            // drawn.
            updatedBlockPos = startingPos;
            noOfBlocksToDesign = noOfBlocks;

            List<Block> blocks = new List<Block>();

            // Adding the Blocks.
            for (int i = 0; i < noOfBlocks; i++)
            {
                Block block = new Block();
                block.model = GameObjBlocks[BlockCount];
                BlockCount++;
                block.position = updatedBlockPos;
                block.model.Position = block.position;
                block.score = lstOfScores[scoreIndex];
                block.blockDirection = blkDirection;

                if (block.score == 7)
                    block.IsQuestionTagExisting = true;

                scoreIndex++;
                blocks.Add(block);
                updatedBlockPos = updatedBlockPos + new Vector3(1, 0, 0);
            }

            // Updating the Boundry of the Blocks.
            if (minPosBlock.X > blocks[0].position.X)
            {
                minPosBlock.X = blocks[0].position.X;
            }

            // noOfBlocks must be at least 1, or the boundary checks index an empty list.
            if (maxPosBlock.X < blocks[noOfBlocks - 1].position.X)
            {
                maxPosBlock.X = blocks[noOfBlocks - 1].position.X;
            }

            if (maxPosBlock.Y < blocks[noOfBlocks - 1].position.Y)
            {
                maxPosBlock.Y = blocks[noOfBlocks - 1].position.Y;
            }

            if (maxPosBlock.Z > blocks[noOfBlocks - 1].position.Z)
            {
                maxPosBlock.Z = blocks[noOfBlocks - 1].position.Z;
            }

            // Adding the blocks to the list so These will be already drawn for at the start.
            lstRows.Add(blocks);
        }
        #endregion

        #region Adding Direction Based Ladders. 

        /// <summary>
        /// This method is used for setting Direction of the specific block along with adding a Ladder.
        /// </summary>
        /// <param name="block">Block to which we want to modify the direction.</param>
        /// <param name="direction">Direction of the block.</param>
        public static void AddLadder(Block block, BlockDirection direction)
        {
            // A square carrying a ladder, slide or bridge cannot also be a surprise square, so a 7
            // is demoted to 1 and its tag cleared.
            if (block.score == 7)
            {
                block.score = 1;
                block.IsQuestionTagExisting = false;
            }

            //Ladder for Up.
            if (direction == BlockDirection.MoveUp)
            {
                // Up ladders are placed half a unit in front of the block along negative Z.
                tLadderPosition.X = block.position.X;
                tLadderPosition.Y = block.position.Y;
                tLadderPosition.Z = block.position.Z - 0.5f;

                Ladders[LadderCount].Position = tLadderPosition;
                Ladders[LadderCount].EulerRotation = Vector3.Zero;

                block.IsUpladderExisting = true;
                LadderCount++;
            }

            //Ladder for Down.
            if (direction == BlockDirection.MoveDown)
            {
                // Slides hang two units below and one unit behind the block, reaching the lower
                // row.
                tLadderPosition.X = block.position.X;
                tLadderPosition.Y = block.position.Y - 2;
                tLadderPosition.Z = block.position.Z + 1;

                // MoveDown uses the Slides pool, not Ladders, and advances SlidesCount.
                Slides[SlidesCount].Position = tLadderPosition;
                Slides[SlidesCount].EulerRotation = Vector3.Zero;

                block.IsDownladderExisting = true;
                SlidesCount++;
            }

            //Ladder for Front.
            if (direction == BlockDirection.MoveFront)
            {
                tLadderPosition.X = block.position.X;
                tLadderPosition.Y = block.position.Y;
                tLadderPosition.Z = block.position.Z - 0.5f;

                // Front and backward both draw from the Bridges pool, so its size must cover both
                // kinds together.
                Bridges[BridgesCount].Position = tLadderPosition;
                Bridges[BridgesCount].EulerRotation = new Vector3(0, 0, 0);
                block.IsFrontladderExisting = true;
                BridgesCount++;
            }

            //Ladder for Backward.
            if (direction == BlockDirection.MoveBackward)
            {
                tLadderPosition.X = block.position.X;
                tLadderPosition.Y = block.position.Y;
                tLadderPosition.Z = block.position.Z + 0.5f;

                Bridges[BridgesCount].Position = tLadderPosition;
                // A backward bridge is the front bridge turned 180 degrees about Y and offset to
                // the opposite side in Z.
                Bridges[BridgesCount].EulerRotation = new Vector3(0, MathHelper.ToRadians(-180.0f), 0);
                block.IsBackWardladderExisting = true;
                BridgesCount++;
            }
        }
        #endregion

        #region Adding Direction Based Decoration Elements.

        /// <summary>
        /// This method is used for adding a basket.
        /// </summary>
        /// <param name="blocks">Blocks to which we want to add a Basket</param>
        public static void AddBaskets(List<Block> blocks)
        {
            for (int i = 0; i < blocks.Count; i++)
            {
                blocks[i].IsBasketPresent = true;
            }
        }

        /// <summary>
        /// Adds a junction point to the list of blocks.
        /// </summary>
        /// <param name="blocks"></param>
        public static void AddJunctionPoints(JunctionType juncType, BlockDirection direction, params Block[] blocks)
        {
            for (int i = 0; i < blocks.Length; i++)
            {
                blocks[i].IsJunctionPointExisting = true;
                blocks[i].junctionType = juncType;
                // Only the six listed directions set a helistation flag; any other value still
                // marks the junction but sets no side.
                switch (direction)
                {
                    case BlockDirection.MoveRight:
                        blocks[i].RightHelistationExisting = true;
                        break;
                    case BlockDirection.MoveUp:
                        blocks[i].UpHelistationExisting = true;
                        break;
                    case BlockDirection.MoveLeft:
                        blocks[i].LeftHelistationExisting = true;
                        break;
                    case BlockDirection.MoveDown:
                        blocks[i].DownHelistationExisting = true;
                        break;
                    case BlockDirection.MoveFront:
                        blocks[i].FrontHelistationExisting = true;
                        break;
                    case BlockDirection.MoveBackward:
                        blocks[i].BackwardHelistationExisting = true;
                        break;
                }
               
            }
        }
        /// <summary>
        /// This method is used for adding a gift.
        /// </summary>
        /// <param name="blocks">Blocks to which we want to add a Gift</param>
        public static void AddStars(List<Block> blocks)
        {
            for (int i = 0; i < blocks.Count; i++)
            {
                blocks[i].IsGiftExisting = true;
            }
        }

        /// <summary>
        /// This method is used for adding a small color based trophys.
        /// </summary>
        /// <param name="blocks">Blocks to which we want to add Small Trophy</param>
        public static void AddSmallTrophys(List<Block> blocks)
        {
            for(int i=0; i < blocks.Count; i++)
            {
                blocks[i].IsTrophyPresent = true;
            }
        }

        /// <summary>
        /// This method is used for adding Standipoes.
        /// </summary>
        /// <param name="blocks">Blocks to which we want to add NonSurprising Element</param>
        public static void AddNonSurprisingElement(List<Block> blocks)
        {
            for (int i = 0; i < blocks.Count; i++)
            {
                blocks[i].IsNonSurprisingElementPresent = true;
            }
        }

        /// <summary>
        /// This method is used for adding a boon.
        /// </summary>
        /// <param name="blocks">Blocks to which we want to add a Boon</param>
        public static void AddBoons(List<Block> blocks)
        {
            for (int i = 0; i < blocks.Count; i++)
            {
                blocks[i].IsBoonExisting = true;
            }
        }

        /// <summary>
        /// This method is used for adding the final trophy.
        /// </summary>
        /// <param name="blocks">Blocks to which we want to add the Final Trophy</param>
        public static void AddFinalTrophy(List<Block> blocks)
        {
            for (int i = 0; i < blocks.Count; i++)
            {
                blocks[i].IsFinalTrophyPresent = true;
            }
        }
        #endregion

        #region Adding An Active Helistation
        /// <summary>
        /// It is used to add a Helistation next to the given block.
        /// </summary>
        public static void AddHeliStation(int row, int colum, BlockDirection direction = BlockDirection.MoveRight)
        {
            // Adds a helistation as an extra block at the end of the given row, after its regular
            // squares.
            Block heliStation = new Block();
            // Helistations and TransitBoard share one counter. The transit board for station n is
            // TransitBoard[n], so both lists must be at least as long as the number of stations
            // added.
            heliStation.model = Helistations[HelistationCount];
            HelistationCount++;
            // Stations always get MoveRight as their own direction, regardless of the side they
            // are placed on.
            heliStation.blockDirection = BlockDirection.MoveRight;
            switch (direction)
            {
                case BlockDirection.MoveRight:
                    tHeliStationPosition.X = 1;
                    tHeliStationPosition.Y = 0;
                    tHeliStationPosition.Z = 0;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
                case BlockDirection.MoveUp:
                    tHeliStationPosition.X = 0;
                    tHeliStationPosition.Y = 2;
                    // Up and down stations shift two units in Y and one in Z, matching the
                    // vertical spacing between rows.
                    tHeliStationPosition.Z = -1;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
                case BlockDirection.MoveLeft:
                    tHeliStationPosition.X = -1;
                    tHeliStationPosition.Y = 0;
                    tHeliStationPosition.Z = 0;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
                case BlockDirection.MoveDown:
                    tHeliStationPosition.X = 0;
                    tHeliStationPosition.Y = -2;
                    tHeliStationPosition.Z = 1;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
                case BlockDirection.MoveFront:
                    tHeliStationPosition.X = 0;
                    tHeliStationPosition.Y = 0;
                    tHeliStationPosition.Z = -3;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
                case BlockDirection.MoveBackward:
                    tHeliStationPosition.X = 0;
                    tHeliStationPosition.Y = 0;
                    tHeliStationPosition.Z = 3;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
            }

            heliStation.model.Position = heliStation.position;
            // Score 8 marks a station. Initialize skips score 8 so stations keep their own
            // texture.
            heliStation.score = 8;
            heliStation.IsAnyStationExisting = true;
            // Appending lengthens the row. Column indexes of later calls still point at the
            // original squares, since those keep their positions.
            lstRows[row].Add(heliStation);          
        }

        /// <summary>
        /// It is used to add a Helistation next to the given block.
        /// </summary>
        public static void AddHeliStation(int row, int colum, BlockDirection direction,bool IsTwoSidesHelisPresent)
        {
            Block heliStation = new Block();
            heliStation.model = Helistations[HelistationCount];
            HelistationCount++;
            heliStation.blockDirection = BlockDirection.MoveRight;
            switch (direction)
            {
                case BlockDirection.MoveRight:
                    tHeliStationPosition.X = 1;
                    tHeliStationPosition.Y = 0;
                    tHeliStationPosition.Z = 0;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
                case BlockDirection.MoveUp:
                    tHeliStationPosition.X = 0;
                    tHeliStationPosition.Y = 2;
                    tHeliStationPosition.Z = -1;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
                case BlockDirection.MoveLeft:
                    tHeliStationPosition.X = -1;
                    tHeliStationPosition.Y = 0;
                    tHeliStationPosition.Z = 0;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    // Only a left-side station records the two-sided flag; other directions leave
                    // it unset.
                    heliStation.IsBothSidesHelis = IsTwoSidesHelisPresent;
                    break;
                case BlockDirection.MoveDown:
                    tHeliStationPosition.X = 0;
                    tHeliStationPosition.Y = -2;
                    tHeliStationPosition.Z = 1;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
                case BlockDirection.MoveFront:
                    tHeliStationPosition.X = 0;
                    tHeliStationPosition.Y = 0;
                    tHeliStationPosition.Z = -3;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
                case BlockDirection.MoveBackward:
                    tHeliStationPosition.X = 0;
                    tHeliStationPosition.Y = 0;
                    tHeliStationPosition.Z = 3;
                    heliStation.position = lstRows[row][colum].position + tHeliStationPosition;
                    TransitBoard[HelistationCount - 1].Position = heliStation.position + tTransitUpdatedPos;
                    break;
            }

            heliStation.model.Position = heliStation.position;
            heliStation.score = 8;
            heliStation.IsAnyStationExisting = true;
            lstRows[row].Add(heliStation);
        }
        #endregion

        /// <summary>
        /// Method to Initialize the variables to hold their respective blocks in.
        /// </summary>
        public static void Initialize(string levelName)
        {
            // Setting the texture for blocks from 1 to 7.,
            for (int i = 0; i < lstRows.Count; i++)
            {
                for (int j = 0; j < lstRows[i].Count; j++)
                {
                    // Level names pick the texture folder. Names not listed leave the default
                    // model textures in place.
                    if (levelName == "Level-0" || levelName == "Level-1" || levelName == "Level-2")
                    {
                        if (lstRows[i][j].score != 8)
                        {
                            // PreserveAssets is turned on only around each load and turned off
                            // again right after it.
                            Engine.Content.PreserveAssets = true;
                            // The texture asset is named by the score, so a folder needs assets
                            // named 1 to 7.
                            lstRows[i][j].model.ChangeTextureTo(Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/Textures/" + lstRows[i][j].score.ToString()));
                            Engine.Content.PreserveAssets = false;
                        }
                    }
                    else if (levelName == "Level-3" || levelName == "Level-4" || levelName == "Level-5")
                    {
                        if (lstRows[i][j].score != 8)
                        {
                            Engine.Content.PreserveAssets = true;
                            lstRows[i][j].model.ChangeTextureTo(Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/Level2BlockTextures/" + lstRows[i][j].score.ToString()));
                            Engine.Content.PreserveAssets = false;
                        }
                    }
                    else if (levelName == "Level-6" || levelName == "Level-7" || levelName == "Level-8")
                    {
                        if (lstRows[i][j].score != 8)
                        {
                            Engine.Content.PreserveAssets = true;
                            lstRows[i][j].model.ChangeTextureTo(Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/Level3BlockTextures/" + lstRows[i][j].score.ToString()));
                            Engine.Content.PreserveAssets = false;
                        }
                    }
                    else if (levelName == "Level-9" )
                    {
                        // Level-9 uses the same texture folder as Levels 6 to 8.
                        if (lstRows[i][j].score != 8)
                        {
                            Engine.Content.PreserveAssets = true;
                            lstRows[i][j].model.ChangeTextureTo(Engine.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/Level3BlockTextures/" + lstRows[i][j].score.ToString()));
                            Engine.Content.PreserveAssets = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewinds every pool and score cursor so the next level reuses the pooled objects from
        /// index 0. The lists, lstRows and the bounds are left untouched.
        /// </summary>
        public static void Reset()
        {
            scoreIndex = 0;
            BlockCount = 0;
            HelistationCount = 0;
            LadderCount = 0;
            SlidesCount = 0;
            BridgesCount = 0;
        }
    }
}

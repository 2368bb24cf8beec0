/*
 * Builds the boards for levels 4 through 9. Each method first wipes the collections and picked
 * textures left by the previous board, then rebuilds the DrawingBlocks layout row by row, and
 * finally lets shared helpers place boons and other elements on it. The methods share one order:
 * clear per-level state, point DrawingBlocks at level[1] and the score list, empty and reset its
 * rows, then add rows, ladders, junctions and heli stations. Next they queue candidate trophy
 * blocks, run AssingningDynamicBoonBlocks and DynamicAllocationOfElements, aim the camera from
 * DrawingBlocks.maxPosBlock and minPosBlock, and call ResetDrawingBlocks(level[1]). Rows must be
 * added before any lstRows[row][block] lookup, because those lookups fail when the row or block
 * index is out of range.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ValdaLor;


namespace MarioPartyGame
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Level 4 board with six rows that climb by 2 on y and step back by 1 on z, from (8,0,0)
        /// up to the top row at (5,6,-3), then come back down toward (23,2,-1). Ladders go up from
        /// rows 0 to 2 and down from rows 3 to 5.
        /// </summary>
        void BlockstructureForLevel4(Level level)
        {
            // Empties the block and position collections filled for the previous board, so the
            // helpers called below start from empty lists for this level instead of adding to the
            // last board's blocks.
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            // Takes the textures currently held in TempTex1 and TempTex2 out of the surprise
            // texture list. The two randomNonSurpriseTex entries and tempLevelTex are handled the
            // same way below. The fields themselves keep their values until they are reassigned.
            listOfSurpriseTexture.Remove(TempTex1);
            listOfSurpriseTexture.Remove(TempTex2);
            nonSurprisingElementBlocks.Clear();
            // Indexing randomNonSurpriseTex at 0 and 1 requires it to hold at least two entries
            // whenever a level board is built.
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[0]);
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[1]);
            listOfBackgroundTexutures.Remove(tempLevelTex);
            lstRandomTrophyPositions.Clear();
            randomboonTrophyPositions.Clear();

            // DrawingBlocks receives level's entry at index 1 as parent and the game's lstOfScores
            // before any row is built. The same level entry is passed to ResetDrawingBlocks at the
            // end.
            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;
            // Each row list is emptied before lstRows itself is cleared. Any other holder of one
            // of those row objects therefore also sees it empty, instead of keeping the previous
            // board's blocks.
            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();
            // Reset is called once the old rows are gone and before the first AddRow, so whatever
            // Reset restores applies before this board's first row is added.
            DrawingBlocks.Reset();

            // Each AddRow gets a start position, a block count and a direction, and optionally a
            // second count and direction. A row's place in lstRows is its call order, which the
            // trailing markers 0 and 1 record. Row 3 starts at (5,6,-3) with counts 26 and 4 and
            // is later indexed at 23 and 25, so those indexes must stay within the blocks AddRow
            // creates.
            DrawingBlocks.AddRow(new Vector3(8, 0, 0), 16, BlockDirection.MoveLeft); //0
            DrawingBlocks.AddRow(new Vector3(0, 2, -1), 12, BlockDirection.MoveLeft, 8, BlockDirection.MoveRight);//1
            DrawingBlocks.AddRow(new Vector3(0, 4, -2), 11, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(5, 6, -3), 26, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(25, 4, -2), 10, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(23, 2, -1), 10, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
            // noOfRows is taken from lstRows.Count once all six rows are in, giving 6 for this
            // board.
            noOfRows = DrawingBlocks.lstRows.Count;

            // Each ladder is attached to one existing block, found by row and position in that
            // row. Here ladders start on rows 0, 1 and 2 going up and on rows 3, 4 and 5 going
            // down, and row 3 uses block 23.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][0], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][10], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][23], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[4][0], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[5][0], BlockDirection.MoveDown);
            
            // Five heli stations are added. Only the one at (3, 0) passes a direction and the
            // extra true argument; the other four leave both out.
            DrawingBlocks.AddHeliStation(1, 11);
            DrawingBlocks.AddHeliStation(3, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(3, 25);
            DrawingBlocks.AddHeliStation(4, 9);
            DrawingBlocks.AddHeliStation(5, 9);

            // AddJunctionPoints takes any number of blocks after the type and direction. This call
            // passes the same Right type and MoveRight direction for three blocks, on rows 1, 4
            // and 5.
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveRight, DrawingBlocks.lstRows[1][8], DrawingBlocks.lstRows[4][3], DrawingBlocks.lstRows[5][2]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderDown, BlockDirection.MoveRight, DrawingBlocks.lstRows[3][23]);
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveDown, DrawingBlocks.lstRows[3][5]);

            // One candidate block per row is queued, six in all. The list was emptied at the top,
            // so the helpers that follow see only this board's blocks in it.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][8]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][4]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][5]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[4][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[5][1]);
                

            // Both helpers run only after the layout and the candidate list are complete, and
            // before the camera is set from DrawingBlocks.maxPosBlock and minPosBlock.
            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);

            // The look-at point is half the difference between the largest and smallest block
            // positions. With maxPosBlock (30,6,0) and minPosBlock (0,0,-4) it is (15,3,2); adding
            // this level's offset (0,6,27) puts the camera at (15,9,29).
            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            CameraCenter = CameraCenterLookat + new Vector3(0, 6, 27);
            // ResetDrawingBlocks gets the same level entry that was set as DrawingBlocks.parent at
            // the start, and it runs last, after both camera values are set.
            ResetDrawingBlocks(level[1]);
        }
        /// <summary>
        /// Level 5 board where every row lies at y 0 and the rows spread over z from 0 to -9, so
        /// moves between rows use MoveFront and MoveBackward ladders rather than up and down ones.
        /// Rows 0 to 2 step back by 3 on z toward the single MoveRight row at z -9, and rows 4 and
        /// 5 come forward again at x 19 and 17.
        /// </summary>
        void BlockstructureForLevel5(Level level)
        {
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            listOfSurpriseTexture.Remove(TempTex1);
            listOfSurpriseTexture.Remove(TempTex2);
            nonSurprisingElementBlocks.Clear();
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[0]);
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[1]);
            listOfBackgroundTexutures.Remove(tempLevelTex);
            lstRandomTrophyPositions.Clear();
            randomboonTrophyPositions.Clear();

            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;
            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();
            DrawingBlocks.Reset();

            DrawingBlocks.AddRow(new Vector3(8, 0, 0), 13, BlockDirection.MoveLeft); //0
            DrawingBlocks.AddRow(new Vector3(3, 0, -3), 10, BlockDirection.MoveLeft, 5, BlockDirection.MoveRight);//1
            DrawingBlocks.AddRow(new Vector3(1, 0, -6), 10, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(10, 0, -9), 10, BlockDirection.MoveRight);   
            DrawingBlocks.AddRow(new Vector3(19, 0, -6), 10, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(17, 0, -3), 10, BlockDirection.MoveLeft);
            noOfRows = DrawingBlocks.lstRows.Count;

            // Seven ladders in total. Row 3 carries two of them, a MoveFront ladder at block 5 and
            // a MoveBackward ladder at block 9, so its blocks must reach index 9.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][0], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][9], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][5], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][9], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[4][7], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[5][3], BlockDirection.MoveBackward);

            // The stations at (2, 0) and (5, 0) pass MoveLeft. The one at (3, 5) passes MoveFront,
            // on the block that also has the MoveFront ladder at lstRows[3][5].
            DrawingBlocks.AddHeliStation(1, 9);
            DrawingBlocks.AddHeliStation(2, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(3, 5, BlockDirection.MoveFront);
            DrawingBlocks.AddHeliStation(4, 9);
            DrawingBlocks.AddHeliStation(5, 0, BlockDirection.MoveLeft);

            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveRight, DrawingBlocks.lstRows[1][5]);
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveDown, DrawingBlocks.lstRows[2][2]);
            // Junction types here name the ladder on their block. Block 5 of row 3 is LadderFront,
            // matching its MoveFront ladder, and the MoveBackward ladder blocks on rows 4 and 5
            // get LadderBackward and LadderBackwardLeft.
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderFront, BlockDirection.MoveBackward, DrawingBlocks.lstRows[3][5]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderBackward, BlockDirection.MoveRight, DrawingBlocks.lstRows[4][7]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderBackwardLeft, BlockDirection.MoveDown, DrawingBlocks.lstRows[5][3]);

            // Six candidates, one per row, added in row order 0, 1, 3, 2, 4, 5. An entry's place
            // in randomboonTrophyPositions follows this call order, not the row number.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][5]);
            randomboonTrophyPositions.Add( DrawingBlocks.lstRows[1][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][6]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][6]);
            randomboonTrophyPositions.Add( DrawingBlocks.lstRows[4][2]);
            randomboonTrophyPositions.Add( DrawingBlocks.lstRows[5][4]);

           
            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);

            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The offset (0,5,20) is added to the look-at point, so a look-at of (10,0,4.5) would
            // place the camera at (10,5,24.5).
            CameraCenter = CameraCenterLookat + new Vector3(0, 5, 20);
            ResetDrawingBlocks(level[1]);
        }
        /// <summary>
        /// Level 6 board with four rows: a long MoveLeft row at (3,0,0), two raised rows at y 2 and
        /// z -1 and -4, and a short MoveRight row at (15,2,-1). Its ladders mix up, down, front and
        /// backward moves, and row 0 carries two of them, at blocks 0 and 8.
        /// </summary>
        void BlockstructureForLevel6(Level level)
        {
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            listOfSurpriseTexture.Remove(TempTex1);
            listOfSurpriseTexture.Remove(TempTex2);
            nonSurprisingElementBlocks.Clear();
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[0]);
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[1]);
            listOfBackgroundTexutures.Remove(tempLevelTex);
            randomboonTrophyPositions.Clear();

            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;
            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();
            DrawingBlocks.Reset();

            DrawingBlocks.AddRow(new Vector3(3, 0, 0), 16, BlockDirection.MoveLeft); //0
            DrawingBlocks.AddRow(new Vector3(1, 2, -1), 8, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);//1
            DrawingBlocks.AddRow(new Vector3(6, 2, -4), 12, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(15, 2, -1), 7, BlockDirection.MoveRight);
            noOfRows = DrawingBlocks.lstRows.Count;

            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveUp);
            // These lookups need row 1 to reach index 7 and row 2 to reach index 9. Row 1 is
            // declared with counts 8 and 2, and row 2 with 12 and 2.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][7], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][6], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][8], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][9], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][3], BlockDirection.MoveDown);

            DrawingBlocks.AddHeliStation(1, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(2, 0, BlockDirection.MoveLeft, true);
            // The station numbers line up with ladder blocks. (2, 6, MoveUp) sits at
            // lstRows[2][6], which has an up ladder and a LadderUp junction, and (0, 8, MoveFront)
            // at lstRows[0][8], which has a MoveFront ladder.
            DrawingBlocks.AddHeliStation(2, 6, BlockDirection.MoveUp);
            DrawingBlocks.AddHeliStation(2, 11, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(3, 6);
            DrawingBlocks.AddHeliStation(0, 8, BlockDirection.MoveFront);

            // One call makes two blocks, index 2 of rows 1 and 2, into Right junctions with
            // MoveDown.
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveDown, DrawingBlocks.lstRows[1][2], DrawingBlocks.lstRows[2][2]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderBackward, BlockDirection.MoveRight, DrawingBlocks.lstRows[2][9]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderUp, BlockDirection.MoveUp, DrawingBlocks.lstRows[2][6]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderDown, BlockDirection.MoveRight, DrawingBlocks.lstRows[3][3]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderFrontLeft, BlockDirection.MoveBackward, DrawingBlocks.lstRows[0][8]);

            // Only four candidates, one for each of the four rows.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][3]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][5]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][2]);

            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);

            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The offset (0,7,18) puts the camera 7 higher on y and 18 further on z than the
            // look-at point.
            CameraCenter = CameraCenterLookat + new Vector3(0, 7, 18);
            ResetDrawingBlocks(level[1]);
        }

        /// <summary>
        /// Level 7 board where rows 0, 1 and 3 lie at y 0 and row 2 is raised to y 2 at z -4,
        /// running 17 blocks MoveRight. Row 0 has two segments, 17 blocks left then 12 right, and
        /// the Right junction later set on lstRows[0][12] falls on it.
        /// </summary>
        void BlockstructureForLevel7(Level level)
        {
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            listOfSurpriseTexture.Remove(TempTex1);
            listOfSurpriseTexture.Remove(TempTex2);
            nonSurprisingElementBlocks.Clear();
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[0]);
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[1]);
            listOfBackgroundTexutures.Remove(tempLevelTex);
            randomboonTrophyPositions.Clear();
            lstRandomTrophyPositions.Clear();

            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;
            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();
            DrawingBlocks.Reset();

            DrawingBlocks.AddRow(new Vector3(3, 0, 0), 17, BlockDirection.MoveLeft, 12, BlockDirection.MoveRight); //0
            DrawingBlocks.AddRow(new Vector3(3, 0, -3), 7, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);//1
            DrawingBlocks.AddRow(new Vector3(3, 2, -4), 17, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(13, 0, -3), 7, BlockDirection.MoveLeft);
            noOfRows = DrawingBlocks.lstRows.Count;

            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][4], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][0], BlockDirection.MoveUp);
            // Row 2 holds two ladders, MoveDown at block 16 and MoveFront at block 9, so it must
            // reach index 16.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][16], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][2], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][9], BlockDirection.MoveFront);

            // (0, 0) is the only station here passing true, as are level 4's (3, 0), level 6's (2,
            // 0) and level 9's (0, 0).
            DrawingBlocks.AddHeliStation(0, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(0, 16, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(1, 6);
            DrawingBlocks.AddHeliStation(2, 9, BlockDirection.MoveFront);
            DrawingBlocks.AddHeliStation(3, 0, BlockDirection.MoveLeft);

            // Each block with a front or backward ladder gets a matching junction: LadderFrontLeft
            // at lstRows[0][4], LadderFront at lstRows[2][9] and LadderBackwardLeft at
            // lstRows[3][2].
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderFrontLeft, BlockDirection.MoveDown, DrawingBlocks.lstRows[0][4]);
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveRight, DrawingBlocks.lstRows[1][4]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderFront, BlockDirection.MoveBackward, DrawingBlocks.lstRows[2][9]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderBackwardLeft, BlockDirection.MoveDown, DrawingBlocks.lstRows[3][2]);
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveRight, DrawingBlocks.lstRows[0][12]);

            // Four candidates, one per row in row order.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][9]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][4]);


            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);

            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The offset (0,6,17) is added to the half-extent look-at point to place the camera.
            CameraCenter = CameraCenterLookat + new Vector3(0, 6, 17);
            ResetDrawingBlocks(level[1]);
        }
        /// <summary>
        /// Level 8 board with six rows that rise from y 0 on row 0 to y 4 on row 3 and fall back to
        /// y 0 on row 5. Rows 1 and 2 start at x 0 and rows 4 and 5 at x 13. Rows 1 and 4 each have
        /// two segments of 10 and 5 blocks.
        /// </summary>
        void BlockstructureForLevel8(Level level)
        {
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            listOfSurpriseTexture.Remove(TempTex1);
            listOfSurpriseTexture.Remove(TempTex2);
            nonSurprisingElementBlocks.Clear();
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[0]);
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[1]);
            listOfBackgroundTexutures.Remove(tempLevelTex);
            randomboonTrophyPositions.Clear();
            lstRandomTrophyPositions.Clear();

            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;
            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();
            DrawingBlocks.Reset();

            DrawingBlocks.AddRow(new Vector3(5, 0, 0), 14, BlockDirection.MoveLeft); //0
            DrawingBlocks.AddRow(new Vector3(0, 0, -3), 10, BlockDirection.MoveLeft, 5, BlockDirection.MoveRight);//1
            DrawingBlocks.AddRow(new Vector3(0, 2, -4), 10, BlockDirection.MoveLeft);
            DrawingBlocks.AddRow(new Vector3(5, 4, -5), 14, BlockDirection.MoveRight);   //3
            DrawingBlocks.AddRow(new Vector3(13, 2, -4), 10, BlockDirection.MoveLeft, 5, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(13, 0, -3), 10, BlockDirection.MoveRight);
            noOfRows = DrawingBlocks.lstRows.Count;

            // Ladders go front from row 0, up from rows 1 and 2, down from rows 3 and 4, and
            // backward from block 5 of row 5.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][9], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][5], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][13], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[4][0], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[5][5], BlockDirection.MoveBackward);

            // Here junctions are added before heli stations. lstRows[2][5], the block with the up
            // ladder, gets LadderUpLeft, and lstRows[5][5] gets LadderBackward to match its
            // backward ladder.
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveDown, DrawingBlocks.lstRows[1][5]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderUpLeft, BlockDirection.MoveDown, DrawingBlocks.lstRows[2][5]);
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveRight, DrawingBlocks.lstRows[4][5]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderBackward, BlockDirection.MoveRight, DrawingBlocks.lstRows[5][5]);

            DrawingBlocks.AddHeliStation(1, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(2, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(4, 9);
            DrawingBlocks.AddHeliStation(5, 9);

            // Five candidates that skip row 3, the top row.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][8]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][6]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[4][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[5][3]);

            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);

            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            CameraCenter = CameraCenterLookat + new Vector3(0, 6, 16);
            ResetDrawingBlocks(level[1]);
        }

        /// <summary>
        /// Level 9 board with six rows at y 0, 2 and 4. Row 3 is the short top row of five blocks
        /// at (9,4,-5); rows 1 and 5 sit at z -1 and rows 2 and 4 at z -4. Row 0 is 17 blocks long
        /// and carries a ladder at block 4 and a Right junction at block 12.
        /// </summary>
        void BlockstructureForLevel9(Level level)
        {
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            listOfSurpriseTexture.Remove(TempTex1);
            listOfSurpriseTexture.Remove(TempTex2);
            nonSurprisingElementBlocks.Clear();
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[0]);
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[1]);
            listOfBackgroundTexutures.Remove(tempLevelTex);
            randomboonTrophyPositions.Clear();
            lstRandomTrophyPositions.Clear();

            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;
            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();
            DrawingBlocks.Reset();

            DrawingBlocks.AddRow(new Vector3(3, 0, 0), 17, BlockDirection.MoveLeft); //0
            DrawingBlocks.AddRow(new Vector3(3, 2, -1), 7, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);//1
            DrawingBlocks.AddRow(new Vector3(0, 2, -4), 10, BlockDirection.MoveLeft, 3, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(9, 4, -5), 5, BlockDirection.MoveRight);   
            DrawingBlocks.AddRow(new Vector3(13, 2, -4), 10, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(13, 2, -1), 7, BlockDirection.MoveLeft);//5

            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][4], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][0], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][9], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][4], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[4][6], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[5][2], BlockDirection.MoveDown);
            noOfRows = DrawingBlocks.lstRows.Count;

            // Ladder blocks get junction types that name their ladder: LadderUpLeft on the up
            // ladder at lstRows[0][4], LadderBackward at lstRows[4][6] and LadderDownLeft on the
            // down ladder at lstRows[5][2].
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderUpLeft, BlockDirection.MoveDown, DrawingBlocks.lstRows[0][4]);
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveRight, DrawingBlocks.lstRows[1][4]);
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveDown, DrawingBlocks.lstRows[2][3]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderBackward, BlockDirection.MoveRight, DrawingBlocks.lstRows[4][6]);
            DrawingBlocks.AddJunctionPoints(JunctionType.LadderDownLeft, BlockDirection.MoveDown, DrawingBlocks.lstRows[5][2]);
            DrawingBlocks.AddJunctionPoints(JunctionType.Right, BlockDirection.MoveRight, DrawingBlocks.lstRows[0][12]);

            // Six stations, with (0, 0) the only one passing true. The lone station on row 1 is
            // placed at block 6.
            DrawingBlocks.AddHeliStation(0, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(0, 16, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(1, 6);
            DrawingBlocks.AddHeliStation(2, 0 , BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(4, 9);
            DrawingBlocks.AddHeliStation(5, 0, BlockDirection.MoveLeft);

            // Six candidates, one per row in row order. Row 3's entry is index 2 of its five
            // blocks.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][8]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][5]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[4][3]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[5][4]);

            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);

            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The offset (0,5,16) is added to the half-extent look-at point to place the camera.
            CameraCenter = CameraCenterLookat + new Vector3(0, 5, 16);
            ResetDrawingBlocks(level[1]);
        }
    }
}

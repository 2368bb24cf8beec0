/*
 * Builds the playfield boards for levels 2 through 6 and handles pausing. Each level builder
 * follows the same sequence. It empties the per-level collections of trophies, gifts, baskets and
 * boons, rotates the background texture pool and clears the shared DrawingBlocks layout. It then
 * lays out rows, ladders, heli stations and junctions at fixed [row][index] positions, records
 * candidate boon trophy blocks, runs the two allocation steps, sets the camera from the block
 * bounds and calls ResetDrawingBlocks to attach everything to level[1]. DrawingBlocks, the
 * collections and the camera fields are shared Game1 state, so rows must exist before any ladder,
 * station or junction refers to them. BeginPause and EndPause switch Engine.IsPaused together with
 * music playback, and CheckPauseConditions polls the gamepad and the controller connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using ValdaLor;

namespace ZenraNia
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Lays out the four-row level 3 board on DrawingBlocks and leaves it attached to level[1].
        /// The clearing at the top has to come first because every collection touched here is Game1
        /// state left over from the previous board. The AddRow calls have to come before every
        /// lstRows[row][index] lookup, and each looked-up row and index must exist.
        /// </summary>
        private void BlockstructureForLevel3(Level level)
        {
            // Pickups and trophy data from the previous board are dropped so none of them carry
            // over. TempTex1 and TempTex2 are taken out of the surprise texture list in the same
            // pass.
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            listOfSurpriseTexture.Remove(TempTex1);
            listOfSurpriseTexture.Remove(TempTex2);
            nonSurprisingElementBlocks.Clear();
            // When set, tempLevelTex is removed from the background pool, so the pool loses one
            // texture per board build.
            if (tempLevelTex != null)
            {
                listOfBackgroundTexutures.Remove(tempLevelTex);
            }
            // Once the pool runs dry it is replaced by a new list copied from
            // PermanentOfBackgroundTexutures, which leaves the permanent list itself unchanged.
            if (listOfBackgroundTexutures.Count <= 0)
            {
                listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();
            }
            // Boon trophy candidates are rebuilt further down from this board's rows.
            randomboonTrophyPositions.Clear();

            // DrawingBlocks gets screen index 1 of the level as its parent and the shared score
            // list before any block is created.
            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;

            // Each row is emptied before the outer list is cleared, so a row list still referenced
            // elsewhere ends up empty rather than holding old blocks.
            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++ )
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();


            // Rows added after Reset are appended in call order, so lstRows[0] is the first row
            // and lstRows[3] the fourth. Each call passes a start Vector3, a count and a
            // direction, and some pass a second count and direction. The second row, for example,
            // starts at (1, 2, -1) with 8 toward MoveLeft and 2 toward MoveRight.
            DrawingBlocks.Reset();
            DrawingBlocks.AddRow(new Vector3(3, 0, 0), 16, BlockDirection.MoveLeft);
            DrawingBlocks.AddRow(new Vector3(1, 2, -1), 8, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(6, 2, -4), 12, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(15, 2, -1), 7, BlockDirection.MoveRight);

            // Read after all four AddRow calls, so noOfRows is 4 on this board.
            noOfRows = DrawingBlocks.lstRows.Count;

            // Ladders are anchored to existing blocks by [row][index]. Indexes such as
            // lstRows[2][9] must exist in the rows built above.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][7], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][6], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][8], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][9], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][3], BlockDirection.MoveDown);

            // AddHeliStation takes the row and block index as plain numbers rather than a block.
            // On this board only the second station passes true as its fourth argument.
            DrawingBlocks.AddHeliStation(1, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(2, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(2, 6, BlockDirection.MoveUp);
            DrawingBlocks.AddHeliStation(2, 11, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(3, 6, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(0, 8, BlockDirection.MoveFront);

            {
                // Each junction sits in its own braces so that type and direction can be reused as
                // local names. This first call passes two blocks, lstRows[1][2] and lstRows[2][2],
                // while the others pass one.
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[1][2], DrawingBlocks.lstRows[2][2]);
            }
            {
                JunctionType type = JunctionType.JT8;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[2][9]);
            }
            {
                JunctionType type = JunctionType.JT3;
                BlockDirection direction = BlockDirection.MoveFront;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[2][6]);
            }
            {
                JunctionType type = JunctionType.JT4;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[3][3]);
            }
            {
                JunctionType type = JunctionType.JT10;
                BlockDirection direction = BlockDirection.MoveLeft;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[0][8]);
            }



            // One candidate block per row, four in all, is recorded before the allocation calls
            // run.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][3]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][5]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][2]);

            // Both allocation steps take the level and run only after rows, ladders, stations,
            // junctions and candidate positions are in place.
            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);
            // CameraCenterLookat is half the difference between the largest and smallest block
            // positions, and CameraCenter is that point offset by (0, 7, 18). For example, max
            // (20, 4, 0) and min (0, 0, -6) give a look-at of (10, 2, 3) and a center of (10, 9,
            // 21).
            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            CameraCenter = CameraCenterLookat + new Vector3(0, 7, 18);
            // Attaching and showing the objects comes last, once every block, ladder and station
            // exists.
            ResetDrawingBlocks(level[1]);
        }
        /// <summary>
        /// Lays out the four-row level 4 board in the same order as level 3. The steps are: clear
        /// shared state, rebuild rows, then add ladders, heli stations, junctions, boon candidates,
        /// allocation, camera and the final ResetDrawingBlocks.
        /// </summary>
        private void BlockstructureForLevel4(Level level)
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
            if (tempLevelTex != null)
            {
                listOfBackgroundTexutures.Remove(tempLevelTex);
            }
            if (listOfBackgroundTexutures.Count <= 0)
            {
                listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();
            }
            randomboonTrophyPositions.Clear();
            // lstRandomTrophyPositions is also emptied before this board is built.
            lstRandomTrophyPositions.Clear();
            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;

            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();


            DrawingBlocks.Reset();
            // Row 0 runs 17 toward MoveLeft and 12 toward MoveRight from (3, 0, 0). Heli station
            // index 16 and junction index 12 on row 0 rely on that.
            DrawingBlocks.AddRow(new Vector3(3, 0, 0), 17, BlockDirection.MoveLeft, 12, BlockDirection.MoveRight);
            {
                DrawingBlocks.AddRow(new Vector3(3, 0, -3), 7, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);
            }


            if (true)
            {
                // This is lstRows[2], the only row with a y of 2. The ladder at lstRows[2][16]
                // needs it to hold at least 17 blocks.
                DrawingBlocks.AddRow(new Vector3(3, 2, -4), 17, BlockDirection.MoveRight);

            }

            DrawingBlocks.AddRow(new Vector3(13, 0, -3), 7, BlockDirection.MoveLeft);

            // noOfRows is 4 for this board.
            noOfRows = DrawingBlocks.lstRows.Count;

            // lstRows[3] is the row starting at (13, 0, -3), so its ladder and junction at index 2
            // sit on that row.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][4], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][0], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][16], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][2], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][9], BlockDirection.MoveFront);
            // On this board the station flagged true is row 0, index 0.
            DrawingBlocks.AddHeliStation(0, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(0, 16, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(1, 6, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(2, 9, BlockDirection.MoveFront);
            DrawingBlocks.AddHeliStation(3, 0, BlockDirection.MoveLeft);
            {
                // Several junctions share blocks with ladder anchors: lstRows[0][4], lstRows[2][9]
                // and lstRows[3][2].
                JunctionType type = JunctionType.JT10;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[0][4]);
            }
            {
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[1][4]);
            }
            {
                JunctionType type = JunctionType.JT7;
                BlockDirection direction = BlockDirection.MoveLeft;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[2][9]);
            }
            {
                JunctionType type = JunctionType.JT9;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[3][2]);
            }
            {
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[0][12]);
            }
            // Again one boon candidate per row, four in all.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][9]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][4]);

            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);
            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The offset (0, 6, 18) puts the camera one unit lower relative to the look-at point
            // than on level 3.
            CameraCenter = CameraCenterLookat + new Vector3(0, 6, 18);
            ResetDrawingBlocks(level[1]);
        }

        /// <summary>
        /// Builds the six-row level 5 board in the same order as the other builders, with rows at y
        /// values 0, 2 and 4.
        /// </summary>
        private void BlockstructureForLevel5(Level level)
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
            if (tempLevelTex != null)
            {
                listOfBackgroundTexutures.Remove(tempLevelTex);
            }
            if (listOfBackgroundTexutures.Count <= 0)
            {
                listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();
            }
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
            // Index order follows the calls: row 0 at (5, 0, 0), 1 at (0, 0, -3), 2 at (0, 2, -4),
            // 3 at (5, 4, -5), 4 at (13, 2, -4) and 5 at (13, 0, -3).
            DrawingBlocks.AddRow(new Vector3(5, 0, 0), 14, BlockDirection.MoveLeft);
            {
                DrawingBlocks.AddRow(new Vector3(0, 0, -3), 10, BlockDirection.MoveLeft, 5, BlockDirection.MoveRight);
            }


            {
                DrawingBlocks.AddRow(new Vector3(0, 2, -4), 10, BlockDirection.MoveLeft);
            }

            DrawingBlocks.AddRow(new Vector3(5, 4, -5), 14, BlockDirection.MoveRight);

            DrawingBlocks.AddRow(new Vector3(13, 2, -4), 10, BlockDirection.MoveLeft, 5, BlockDirection.MoveRight);

            DrawingBlocks.AddRow(new Vector3(13, 0, -3), 10, BlockDirection.MoveRight);

            // noOfRows is 6 for this board.
            noOfRows = DrawingBlocks.lstRows.Count;

            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][9], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][5], BlockDirection.MoveUp);
            // lstRows[3][13] relies on the 14-block row starting at (5, 4, -5).
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][13], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[4][0], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[5][5], BlockDirection.MoveBackward);
            {
                // Junctions on this board sit on rows 1, 2, 4 and 5. Rows 0 and 3 have none.
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[1][5]);
            }
            {
                JunctionType type = JunctionType.JT6;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[2][5]);
            }
            {
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[4][5]);
            }
            {
                JunctionType type = JunctionType.JT8;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[5][5]);
            }
            // No station on this board passes the true flag.
            DrawingBlocks.AddHeliStation(1, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(2, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(4, 9, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(5, 9, BlockDirection.MoveRight);

            // Five candidates are recorded, skipping row 3.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][8]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][6]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[4][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[5][3]);

            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);
            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The camera offset here is (0, 6, 17), one unit closer along z than levels 3 and 4.
            CameraCenter = CameraCenterLookat + new Vector3(0, 6, 17);
            ResetDrawingBlocks(level[1]);
        }
        /// <summary>
        /// Builds the six-row level 6 board in the same order as the other builders, except that
        /// noOfRows is read after the ladders are added.
        /// </summary>
        private void BlockstructureForLevel6(Level level)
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
            if (tempLevelTex != null)
            {
                listOfBackgroundTexutures.Remove(tempLevelTex);
            }
            if (listOfBackgroundTexutures.Count <= 0)
            {
                listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();
            }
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
            // Row 0 matches level 4's first row, 17 toward MoveLeft and 12 toward MoveRight from
            // (3, 0, 0). This lets station index 16 and junction index 12 on row 0 resolve.
            DrawingBlocks.AddRow(new Vector3(3, 0, 0), 17, BlockDirection.MoveLeft, 12, BlockDirection.MoveRight);
            {
                DrawingBlocks.AddRow(new Vector3(3, 2, -1), 7, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);
            }


            {
                DrawingBlocks.AddRow(new Vector3(0, 2, -4), 10, BlockDirection.MoveLeft, 3, BlockDirection.MoveRight);
            }
            // lstRows[3] is the short row at (9, 4, -5). Its ladder at index 4 relies on the five
            // blocks requested there.
            DrawingBlocks.AddRow(new Vector3(9, 4, -5), 5, BlockDirection.MoveRight);

            if (true)
            {
                DrawingBlocks.AddRow(new Vector3(13, 2, -4), 10, BlockDirection.MoveRight);
            }
            {
                DrawingBlocks.AddRow(new Vector3(13, 2, -1), 7, BlockDirection.MoveLeft);
            }
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][4], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][0], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][9], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][4], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[4][6], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[5][2], BlockDirection.MoveDown);

            // noOfRows is 6 for this board.
            noOfRows = DrawingBlocks.lstRows.Count;

            {
                JunctionType type = JunctionType.JT6;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[0][4]);
            }
            {
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[1][4]);
            }
            {
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[2][3]);
            }
            {
                JunctionType type = JunctionType.JT8;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[4][6]);
            }
            {
                // The junction on lstRows[5][2] shares its block with that row's ladder anchor.
                JunctionType type = JunctionType.JT5;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[5][2]);
            }
            {
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[0][12]);
            }
            // As on level 4, the station at row 0, index 0 is the one flagged true.
            DrawingBlocks.AddHeliStation(0, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(0, 16, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(1, 6, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(2, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(4, 9, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(5, 0, BlockDirection.MoveLeft);

            // Five candidates are recorded, skipping row 3 as on level 5.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][8]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][5]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[4][3]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[5][4]);

            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);
            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The camera offset here is (0, 5, 18).
            CameraCenter = CameraCenterLookat + new Vector3(0, 5, 18);
            ResetDrawingBlocks(level[1]);
        }
        /// <summary>
        /// Builds the six-row level 2 board. Here the heli stations are placed before noOfRows is
        /// read and before any junction.
        /// </summary>
        private void BlockstructureForLevel2(Level level)
        {
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            listOfSurpriseTexture.Remove(TempTex1);
            listOfSurpriseTexture.Remove(TempTex2);
            finalTrophyBlocks.Clear();
            basketBlocks.Clear();
            finalTrophyPos.Clear();
            boonBlocks.Clear();
            nonSurprisingElementBlocks.Clear();
            if (tempLevelTex != null)
            {
                listOfBackgroundTexutures.Remove(tempLevelTex);
            }
            if (listOfBackgroundTexutures.Count <= 0)
            {
                listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();
            }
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
            // lstRows follows call order, from row 0 at (5, 0, 0) to row 5 at (13, 2, -1).
            DrawingBlocks.AddRow(new Vector3(5, 0, 0), 13, BlockDirection.MoveLeft);
            DrawingBlocks.AddRow(new Vector3(3, 2, -1), 7, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(3, 2, -4), 7, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(4, 4, -5), 15, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);

            DrawingBlocks.AddRow(new Vector3(13, 2, -4), 7, BlockDirection.MoveLeft, 3, BlockDirection.MoveRight);

            DrawingBlocks.AddRow(new Vector3(13, 2, -1), 7, BlockDirection.MoveLeft);

            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][0], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][3], BlockDirection.MoveUp);
            // lstRows[3][12] relies on the row at (4, 4, -5), which is given 15 toward MoveLeft
            // and 2 toward MoveRight.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][12], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[4][6], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[5][4], BlockDirection.MoveDown);
            DrawingBlocks.AddHeliStation(1, 6, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(2, 6, BlockDirection.MoveRight);
            // Row 3 carries two stations, and the one at index 0 is flagged true.
            DrawingBlocks.AddHeliStation(3, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(3, 14, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(4, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(5, 0, BlockDirection.MoveLeft);
            noOfRows = DrawingBlocks.lstRows.Count;
            {
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[1][2]);
            }
            {
                JunctionType type = JunctionType.JT3;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[2][3]);
            }
            {
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveBackward;
                // Row 3 has two junctions, at index 2 and at index 12. The second shares its block
                // with the row's ladder.
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[3][2]);

            }
            {
                JunctionType type = JunctionType.JT4;
                BlockDirection direction = BlockDirection.MoveUp;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[3][12]);
            }
            {
                JunctionType type = JunctionType.JT2;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[4][3]);
            }
            {
                JunctionType type = JunctionType.JT5;
                BlockDirection direction = BlockDirection.MoveBackward;
                DrawingBlocks.AddJunctionPoints(type, direction, DrawingBlocks.lstRows[5][4]);
            }



            // Six candidates, one for each of the six rows.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][6]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][1]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[4][1]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[5][5]);
            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);
            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The camera offset here is (0, 5, 17).
            CameraCenter = CameraCenterLookat + new Vector3(0, 5, 17);
            ResetDrawingBlocks(level[1]);
        }

        /// <summary>
        /// Attaches every board piece, both models, the movement helpers, the particle effects, the
        /// sprite drawer and the frame counter to the given screen. Board pieces, background and
        /// both models are also set visible. The movement and particle objects only receive the
        /// parent, so their visibility is left as it was.
        /// </summary>
        private void ResetDrawingBlocks(GameScreen parent)
        {
            gAudio.AssignParents(parent);

            Background.AssignParent(parent);
            Background.Visible = true;
            // Loops run to the count properties that DrawingBlocks reports, so only that many
            // entries of each collection are touched.
            for (int i = 0; i < DrawingBlocks.BlockCount; i++)
            {
                DrawingBlocks.GameObjBlocks[i].AssignParent(parent);
                DrawingBlocks.GameObjBlocks[i].Visible = true;
            }

            for (int i = 0; i < DrawingBlocks.HelistationCount; i++)
            {
                DrawingBlocks.Helistations[i].AssignParent(parent);
                DrawingBlocks.Helistations[i].Visible = true;
                // TransitBoard is walked with HelistationCount, so it needs at least one entry per
                // heli station.
                DrawingBlocks.TransitBoard[i].AssignParent(parent);
                DrawingBlocks.TransitBoard[i].Visible = true;
            }

            for (int i = 0; i < DrawingBlocks.LadderCount; i++)
            {
                DrawingBlocks.Ladders[i].AssignParent(parent);
                DrawingBlocks.Ladders[i].Visible = true;
            }

            for (int i = 0; i < DrawingBlocks.SlidesCount; i++)
            {
                DrawingBlocks.Slides[i].AssignParent(parent);
                DrawingBlocks.Slides[i].Visible = true;
            }

            for (int i = 0; i < DrawingBlocks.BridgesCount; i++)
            {
                DrawingBlocks.Bridges[i].AssignParent(parent);
                DrawingBlocks.Bridges[i].Visible = true;
            }

            heroModel.AssignParent(parent);
            heroModel.Visible = true;

            computerModel.AssignParent(parent);
            computerModel.Visible = true;
            heroSelfMovement.AssignParent(parent);
            moveDown.AssignParent(parent);

            moveUp.AssignParent(parent);

            moveLeft.AssignParent(parent);

            moveRight.AssignParent(parent);

            moveFront.AssignParent(parent);

            moveBackWards.AssignParent(parent);
            randomValParticlesObj.AssignParent(parent);
            surpriseParticlesObj.AssignParent(parent);
            questionParticlesObj.AssignParent(parent);
            miniTrophyParticlesObj.AssignParent(parent);
            mainTrpohyRotParticlesObj.AssignParent(parent);
            mainTrophySpreadparitclesObj.AssignParent(parent);
            boonParticlesObj.AssignParent(parent);
            nonSurpriseParticlesObj.AssignParent(parent);
            basketParticlesObj.AssignParent(parent);
            singleStarGlowParticlesObj.AssignParent(parent);
            levelEndParticles1.AssignParent(parent);
            levelEndParticles2.AssignParent(parent);
            smallTrphyParticles.AssignParent(parent);
            giftBoxParticles.AssignParent(parent);

            randomValGenerationEffect.AssignParent(parent);
            treeNumberParticleObj.AssignParent(parent);
            assiningCoinParticles.AssignParent(parent);
            drawSprite.AssignParent(parent);
            frameRateCounter.AssignParents(parent);
            // msgCount restarts at 0 for the new board.
            msgCount = 0;

            // Tree stand, stem and leaves get a scale of zero on every axis, so they render at no
            // size until something sets a larger scale.
            treeStand.Scale = new Vector3(0);
            treeStem.Scale = new Vector3(0);
            treeLeaves.Scale = new Vector3(0);
        }
        /// <summary>
        /// XNA calls this when content is unloaded. This override releases nothing itself.
        /// </summary>
        protected override void UnloadContent()
        {

        }
        /// <summary>
        /// Updates the gamepad while paused and checks the controller
        /// connection while the game is running.
        /// </summary>
        public void CheckPauseConditions()
        {
            // While paused, the gamepad device is updated only when one exists. This keeps its
            // state current even though the paused game does no other work here.
            if (Engine.IsPaused)
            {
                if (Engine.GamePadDevice != null)
                {
                    Engine.GamePadDevice.Update();
                }
            }

            
            // The controller connection is checked whenever the state is GameRunning,
            // independently of the pause check above, so both branches can run in one call.
            if (Engine.StateOfGame == StateOfGame.GameRunning)
            {
                CheckControllerConnected();
            }
           
        }
        /// <summary>
        /// Pauses music and marks the engine paused. pausedForGuide is the inverse of
        /// UserInitiated: BeginPause(false) sets it true and BeginPause(true) sets it false.
        /// </summary>
        public void BeginPause(bool UserInitiated)
        {
           
                MediaPlayer.Pause();

            Engine.IsPaused = true;
            pausedForGuide = !UserInitiated;
        }
        /// <summary>
        /// Resumes music and clears both flags, so a pause ends the same way whichever source
        /// started it.
        /// </summary>
        public void EndPause()
        {
            
                MediaPlayer.Resume();

            pausedForGuide = false;
            Engine.IsPaused = false;
        }
    }
}

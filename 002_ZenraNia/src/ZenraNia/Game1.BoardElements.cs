/*
 * Lays out the playing board for the current level and reacts to the two players' coin and
 * mini-trophy changes. RelatedBlockStructure picks one BlockstructureForLevelN method by comparing
 * currentLevel with the entries of levels. Each builder clears the shared block and element lists,
 * rebuilds rows, ladders, junctions and heli stations through DrawingBlocks, and then calls
 * AssingningDynamicBoonBlocks followed by DynamicAllocationOfElements. Those two scatter boons,
 * the final trophy tree, small trophies, baskets and gifts on random free blocks, after which the
 * builder aims the camera. The event handlers make the matching HUD entry blink and, for coins,
 * play a particle burst and a sound. CheckForValidXML separately checks question files and records
 * the first failure in ErrorListInXML and errorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ValdaLor;
using System.Xml;
using System.Globalization;
using System.Xml.Serialization;

namespace ZenraNia
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Member Declaration

        /// <summary>
        /// Makes the monster's trophy HUD entry blink three times; unlike the coin handlers, it
        /// plays no particles or sound.
        /// </summary>
        private void computer_MiniTrophyChanged(object sender, EventArgs e)
        {            
 
            this.monsterHUD.Entries["TrophyMonster"].Blink = true;
            this.monsterHUD.Entries["TrophyMonster"].NoOfBlink = 3;
        }

        /// <summary>
        /// Makes the monster's coin HUD entry blink three times. The particle burst and coinFalling
        /// sound run only when e is not null, so a caller can pass null to update the HUD without
        /// the effect.
        /// </summary>
        private void computer_CoinChanged(object sender, EventArgs e)
        {
            
            this.monsterHUD.Entries["McMonster"].Blink = true;
            this.monsterHUD.Entries["McMonster"].NoOfBlink = 3;
            if (e != null)
            {

                // The particles appear at the computer player's position shifted by
                // coinParticleOffset.
                PlayEffects.ShowParticleEffect(assiningCoinParticles, computer.Person.Position + coinParticleOffset, assiningCoinParticlesTex,5);
                // SoundName is set before PlaySound so that the coin clip is the one played.
                gAudio.SoundName = "coinFalling";
                gAudio.PlaySound();

            }
        }


        /// <summary>
        /// Same blink behaviour as the monster's trophy handler, applied to the hero's trophy HUD
        /// entry.
        /// </summary>
        private void hero_MiniTrophyChanged(object sender, EventArgs e)
        {
            
            this.heroHUD.Entries["TrophyHero"].Blink = true;
            this.heroHUD.Entries["TrophyHero"].NoOfBlink = 3;
        }


        /// <summary>
        /// Mirrors the computer's coin handler using the hero's HUD entry and position; a null e
        /// again skips the particles and sound.
        /// </summary>
        private void hero_CoinChanged(object sender, EventArgs e)
        {
            
            this.heroHUD.Entries["GcHero"].Blink = true;
            this.heroHUD.Entries["GcHero"].NoOfBlink = 3;
            if (e != null)
            {

                PlayEffects.ShowParticleEffect(assiningCoinParticles, hero.Person.Position+coinParticleOffset, assiningCoinParticlesTex,5);
                gAudio.SoundName = "coinFalling";
                gAudio.PlaySound();

            }
           
        }

        #endregion


        #region User-Defined-Methods for checking the valid XML with further implemetation of Questions




        /// <summary>
        /// Loads the XML at path and walks the children of the root's second child node: each of
        /// those is a category, and each category's children are questions. Every question must
        /// carry exactly six attributes. The first attribute names the question in messages, the
        /// last holds the answer, and the answer must equal one of the attributes between them
        /// after trimming and lower-casing. The first failing question adds the same message to
        /// both ErrorListInXML and errorMessage and returns false. True means every question
        /// passed.
        /// </summary>
        bool CheckForValidXML(string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, loading does not fetch external resources such as DTDs
            // referenced by the file.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);

            // ChildNodes[1] is positional, so the category container must be the second child node
            // of StructureofXML.
            for (int i = 0; i < xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes.Count; i++)
            {

                for (int j = 0; j < xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes.Count; j++)
                {
                    
                    // The count is checked first because the answer loop reads the attribute at
                    // index Count - 1 and expects options at 1 through 4.
                    if (!(xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes.Count == 6))
                    {
                        ErrorListInXML.Add("In the FileName:" + xmlDoc.BaseURI + "\nIn the Category : " + xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].Name.ToString(CultureInfo.InvariantCulture) + "\nFor the Question : " + xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[0].Value.ToString(CultureInfo.InvariantCulture) + " \nError: There should be Only 6 attributes\n\n");

                        errorMessage.Append("In the FileName:" + xmlDoc.BaseURI + "\nIn the Category : " + xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].Name.ToString(CultureInfo.InvariantCulture) + "\nFor the Question : " + xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[0].Value.ToString(CultureInfo.InvariantCulture) + " \nError: There should be Only 6 attributes\n\n");

                        return false;
                    }

                    // k runs from 1 to Count - 2, so with six attributes it compares attributes 1
                    // through 4 with attribute 5. Example: options "Red", " blue ", "Green",
                    // "Pink" and answer "Blue" match at k = 2, because both sides become "blue".
                    for (int k = 1; k < xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes.Count - 1; k++)
                    {

                        if (xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[k].Value.TrimStart().TrimEnd().ToLower() == xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes.Count - 1].Value.TrimStart().TrimEnd().ToLower())
                        {

                            // matchNotFound is a class field. It is rewritten on every pass, so
                            // after the loop it reflects only the current question.
                            matchNotFound = false;
                            break;
                        }
                        else
                        {
                            matchNotFound = true;
                        }

                    }


                    // Reached when none of the four options equals the answer.
                    if (matchNotFound == true)
                    {

                        ErrorListInXML.Add("In the FileName:" + xmlDoc.BaseURI + "\nIn the Category : " + xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].Name.ToString(CultureInfo.InvariantCulture) + "\nFor the Question : " + xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[0].Value.ToString(CultureInfo.InvariantCulture) + " \nError: The Answer you have mentioned in the XML is not matching with the Options given\n\n");

                        errorMessage.Append("In the FileName:" + xmlDoc.BaseURI + "\nIn the Category : " + xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].Name.ToString(CultureInfo.InvariantCulture) + "\nFor the Question : " + xmlDoc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[0].Value.ToString(CultureInfo.InvariantCulture) + " \nError: The Answer you have mentioned in the XML is not matching with the Options given\n\n");

                        return false;
                    }

                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Removes the first noOfElements entries of lstBlockModels one at a time from the front,
        /// so the list must hold at least that many.
        /// </summary>
        private void RemoveElementsInTheList(int noOfElements)
        {
            for (int i = 0; i < noOfElements; i++)
                lstBlockModels.RemoveAt(0);
        }

        /// <summary>
        /// Chooses the board builder by comparing currentLevel with levels[0] through levels[6],
        /// and passes currentLevel on rather than the level argument. The seventh layout is built
        /// only while levelIndex differs from noOfLevels. A currentLevel matching none of the seven
        /// builds nothing.
        /// </summary>
        void RelatedBlockStructure(Level level)
        {
            if (currentLevel == levels[0])
            {
                BlockstructureForLevel1(currentLevel);
            }
            else if (currentLevel == levels[1])
            {
                BlockstructureForLevel2(currentLevel);
            }
            else if (currentLevel == levels[2])
            {
                BlockstructureForLevel3(currentLevel);
            }
            else if (currentLevel == levels[3])
            {
                BlockstructureForLevel4(currentLevel);
            }
            else if (currentLevel == levels[4])
            {
                BlockstructureForLevel5(currentLevel);
            }
            else if (currentLevel == levels[5])
            {
                BlockstructureForLevel6(currentLevel);
            }
            else if (currentLevel == levels[6] && levelIndex != noOfLevels)
            {
                BlockstructureForLevel7(currentLevel);
            }
        }

        /// <summary>
        /// Must run after the rows exist and after AssingningDynamicBoonBlocks, since every
        /// placement loop reads DrawingBlocks.lstRows and avoids final-trophy blocks.
        /// </summary>
        private void DynamicAllocationOfElements(Level level)
        {

            // One Christmas tree part is counted per row, so both players' TotalChristmasParts
            // equal the row count.
            christmasTreeCount = noOfRows;

            hero.TotalChristmasParts = christmasTreeCount;
            computer.TotalChristmasParts = christmasTreeCount;

            // BlockstructureForLevel7 removes used textures from listOfSurpriseTexture. When the
            // list is empty, it is refilled from the permanent list so the texture pick below has
            // entries to draw from.
            if (listOfSurpriseTexture.Count <= 0)
                listOfSurpriseTexture = permanentListOfSurpriseElements.ToList();

            #region Smalltrophy Assignment based on Level of difficulty
            // Easy sets 20, Medium 25 and Hard 30; any other difficulty keeps the previous value.
            if (LevelManager.Difficulty == DifficultyLevel.Easy)
            {
                minimumScoreForTrophy = 20;

            }
            if (LevelManager.Difficulty == DifficultyLevel.Medium)
            {
                minimumScoreForTrophy = 25;

            }
            if (LevelManager.Difficulty == DifficultyLevel.Hard)
            {

                minimumScoreForTrophy = 30;

            }
            #endregion

            int Random;

            #region Dynamic SmallTrophy Assignment at each row
            // For each row i, a random block is drawn and redrawn until it has none of the listed
            // features. Each row must therefore keep at least one such block, or the loop does not
            // end. Because the builder cleared smallTrophyBlocks, smallTrophyBlocks[i] is the
            // block just chosen for row i. lstSmallTrophies needs at least noOfRows entries.
            for (int i = 0; i < noOfRows; i++)
            {
                Random = RandomVarClass.GetRandomInt(0, (DrawingBlocks.lstRows[i].Count - 1));

                while (DrawingBlocks.lstRows[i][Random].IsQuestionTagExisting == true || DrawingBlocks.lstRows[i][Random].IsFinalTrophyPresent == true || DrawingBlocks.lstRows[i][Random].IsJunctionPointExisting == true || DrawingBlocks.lstRows[i][Random].IsAnyStationExisting == true || DrawingBlocks.lstRows[i][Random].IsUpladderExisting == true || DrawingBlocks.lstRows[i][Random].IsDownladderExisting == true || DrawingBlocks.lstRows[i][Random].IsFrontladderExisting == true || DrawingBlocks.lstRows[i][Random].IsBackWardladderExisting == true)
                { Random = RandomVarClass.GetRandomInt(0, (DrawingBlocks.lstRows[i].Count - 1)); }

                smallTrophyBlocks.Add(DrawingBlocks.lstRows[i][Random]);
                lstSmallTrophies[i].AssignParent(level[1]);
                // The trophy model sits 1 unit above the block and 0.5 units toward negative Z.
                lstSmallTrophies[i].Position = smallTrophyBlocks[i].position + new Vector3(0.0f, 1.0f, -0.5f);

                lstSmallTrophies[i].Visible = true;

            }

            // The trophies are handed to DrawingBlocks only after every row is filled. The basket,
            // non-surprise and gift loops below test IsTrophyPresent after this call.
            DrawingBlocks.AddSmallTrophys(smallTrophyBlocks);
            #endregion

            #region Dynamic Scaling for Final Trophy based on no of Trophies assigned to levels
            // Example: the first layout has four rows, so four small trophies are placed and
            // eachTimeScale is unitOfScale / 4.
            noOfTimesToIncrease = smallTrophyBlocks.Count;
            eachTimeScale = unitOfScale / noOfTimesToIncrease;
            #endregion

            #region Dynamic Basket Assignment at each row
            // Baskets use the same per-row retry. Question tags and junction points are not tested
            // here, so a basket may share a block with either.
            for (int i = 0; i < noOfRows; i++)
            {
                Random = RandomVarClass.GetRandomInt(0, (DrawingBlocks.lstRows[i].Count - 1));

                while (DrawingBlocks.lstRows[i][Random].IsTrophyPresent == true || DrawingBlocks.lstRows[i][Random].IsFinalTrophyPresent == true || DrawingBlocks.lstRows[i][Random].IsAnyStationExisting == true || DrawingBlocks.lstRows[i][Random].IsUpladderExisting == true || DrawingBlocks.lstRows[i][Random].IsDownladderExisting == true || DrawingBlocks.lstRows[i][Random].IsFrontladderExisting == true || DrawingBlocks.lstRows[i][Random].IsBackWardladderExisting == true)
                { Random = RandomVarClass.GetRandomInt(0, (DrawingBlocks.lstRows[i].Count - 1)); }

                basketBlocks.Add(DrawingBlocks.lstRows[i][Random]);
                // Each basket floats 2 units above its block, one basket per row from lstBaskets.
                lstBaskets[i].Position = new Vector3(basketBlocks[i].position.X, basketBlocks[i].position.Y + 2.0f, basketBlocks[i].position.Z);
                lstBaskets[i].AssignParent(level[1]);

                lstBaskets[i].Visible = true;
                

            }

            DrawingBlocks.AddBaskets(basketBlocks);

            #endregion

            #region Dynamic Assignment of NonSurprising Elements

            // Draws two different indexes into lstNonSurprisingElements. The list needs at least
            // two entries for the retry loop to exit.
            typeOfNonSurprise = RandomVarClass.GetRandomInt(0, lstNonSurprisingElements.Count);
            typeOfNonSurprise1 = RandomVarClass.GetRandomInt(0, lstNonSurprisingElements.Count);

            while (typeOfNonSurprise == typeOfNonSurprise1)
                typeOfNonSurprise1 = RandomVarClass.GetRandomInt(0, lstNonSurprisingElements.Count);

            for (int i = 0; i < noOfRows; i++)
            {
                Random = RandomVarClass.GetRandomInt(0, (DrawingBlocks.lstRows[i].Count - 1));

                // Besides trophies, baskets and stations, this also rejects blocks with a gift or
                // any ladder. Element i of lstNonSurprisingElements is placed on row i.
                while (DrawingBlocks.lstRows[i][Random].IsTrophyPresent == true || DrawingBlocks.lstRows[i][Random].IsFinalTrophyPresent == true || DrawingBlocks.lstRows[i][Random].IsBasketPresent == true || DrawingBlocks.lstRows[i][Random].IsAnyStationExisting == true || DrawingBlocks.lstRows[i][Random].IsGiftExisting == true || DrawingBlocks.lstRows[i][Random].IsUpladderExisting == true || DrawingBlocks.lstRows[i][Random].IsDownladderExisting == true || DrawingBlocks.lstRows[i][Random].IsFrontladderExisting == true || DrawingBlocks.lstRows[i][Random].IsBackWardladderExisting == true)
                { Random = RandomVarClass.GetRandomInt(0, (DrawingBlocks.lstRows[i].Count - 1)); }

                nonSurprisingElementBlocks.Add(DrawingBlocks.lstRows[i][Random]);
                lstNonSurprisingElements[i].AssignParent(level[1]);
                // The element is set 0.5 units above the block and 0.5 units toward negative Z.
                lstNonSurprisingElements[i].Position = new Vector3(nonSurprisingElementBlocks[i].position.X, nonSurprisingElementBlocks[i].position.Y + 0.5f, nonSurprisingElementBlocks[i].position.Z - 0.5f);

                lstNonSurprisingElements[i].Visible = true;

            }

            DrawingBlocks.AddNonSurprisingElement(nonSurprisingElementBlocks);

            #endregion

            #region Dynamic Assignment of Surprising Elements
            // Gift blocks avoid trophies, baskets, stations and non-surprising elements but do not
            // test ladder flags, so a gift may land on a ladder block.
            for (int i = 0; i < noOfRows; i++)
            {
                Random = RandomVarClass.GetRandomInt(0, (DrawingBlocks.lstRows[i].Count - 1));

                while (DrawingBlocks.lstRows[i][Random].IsTrophyPresent == true || DrawingBlocks.lstRows[i][Random].IsFinalTrophyPresent == true || DrawingBlocks.lstRows[i][Random].IsBasketPresent == true || DrawingBlocks.lstRows[i][Random].IsAnyStationExisting == true || DrawingBlocks.lstRows[i][Random].IsNonSurprisingElementPresent == true)
                { Random = RandomVarClass.GetRandomInt(0, (DrawingBlocks.lstRows[i].Count - 1)); }

                surprsingGifts.Add(DrawingBlocks.lstRows[i][Random]);

            }
            // The gift blocks are passed to DrawingBlocks only after all rows are filled.
            DrawingBlocks.AddStars(surprsingGifts);

            #endregion

            #region Dynamic Assignment of Surprising Elements based on Textures
            // Picks two different surprise textures into TempTex1 and TempTex2, so
            // listOfSurpriseTexture needs at least two entries. BlockstructureForLevel7 removes
            // both on its next run, so they are not picked again until the list is refilled.
            typeOfSurprise = RandomVarClass.GetRandomInt(0, listOfSurpriseTexture.Count);
            typeOfSurprise1 = RandomVarClass.GetRandomInt(0, listOfSurpriseTexture.Count);

            while (typeOfSurprise == typeOfSurprise1)
                typeOfSurprise1 = RandomVarClass.GetRandomInt(0, listOfSurpriseTexture.Count);

            TempTex1 = listOfSurpriseTexture[typeOfSurprise];
            TempTex2 = listOfSurpriseTexture[typeOfSurprise1];

            #endregion
        }

        /// <summary>
        /// Draws four distinct blocks from randomboonTrophyPositions, using
        /// lstRandomTrophyPositions to reject repeats. The first three become boons and the fourth
        /// holds the final trophy tree. At least four candidates not already in
        /// lstRandomTrophyPositions are needed, or the retry loop does not end. Example: the first
        /// layout offers exactly four candidates, so all are used and only their roles are random;
        /// the seventh offers six, leaving two unused.
        /// </summary>
        private void AssingningDynamicBoonBlocks(Level level)
        {
            int Random;

            for (int i = 0; i < 4; i++)
            {
                Random = RandomVarClass.GetRandomInt(0, randomboonTrophyPositions.Count);

                while (lstRandomTrophyPositions.Contains(randomboonTrophyPositions[Random]))
                    Random = RandomVarClass.GetRandomInt(0, randomboonTrophyPositions.Count);

                lstRandomTrophyPositions.Add(randomboonTrophyPositions[Random]);

                // On the last pass, the block becomes the final trophy. The tree stand, stem and
                // leaves all share its position, 0.5 units toward negative Z.
                if (i == 3)
                {
                    finalTrophyBlocks.Add(randomboonTrophyPositions[Random]);

                    treeStand.Position = finalTrophyBlocks[0].position + new Vector3(0.0f, 0.0f, -0.5f);
                    treeStand.AssignParent(level[1]);
                    treeStand.Visible = true;

                    treeStem.Position = finalTrophyBlocks[0].position + new Vector3(0.0f, 0.0f, -0.5f);
                    treeStem.AssignParent(level[1]);
                    treeStem.Visible = true; ;

                    treeLeaves.Position = finalTrophyBlocks[0].position + new Vector3(0.0f, 0.0f, -0.5f);
                    treeLeaves.AssignParent(level[1]);
                    treeLeaves.Visible = true;

                    
                }

                else
                    boonBlocks.Add(randomboonTrophyPositions[Random]);


            }

            // Boons and the final trophy are registered after the loop. finalTrophyPos keeps the
            // final trophy's world position, and the builders clear it first so it holds one
            // entry.
            DrawingBlocks.AddBoons(boonBlocks);
            DrawingBlocks.AddFinalTrophy(finalTrophyBlocks);
            finalTrophyPos.Add(finalTrophyBlocks[0].position);

            // Picks a random background. BlockstructureForLevel7 removes tempLevelTex from the
            // list on its next build.
            typeOflevelTex = RandomVarClass.GetRandomInt(0, listOfBackgroundTexutures.Count);
            tempLevelTex = listOfBackgroundTexutures[typeOflevelTex];



        }

        /// <summary>
        /// Builds the four-row layout. Lists are cleared before rows are added, and rows are added
        /// before ladders, junctions and stations, because those index into lstRows. The boon
        /// candidates are filled before AssingningDynamicBoonBlocks, which runs before
        /// DynamicAllocationOfElements so that the final trophy is already passed to DrawingBlocks
        /// when the element loops test IsFinalTrophyPresent.
        /// </summary>
        private void BlockstructureForLevel1(Level level)
        {

            // Clearing these lists keeps index i of the per-row lists aligned with row i in
            // DynamicAllocationOfElements.
            smallTrophyBlocks.Clear(); surprsingGifts.Clear(); finalTrophyBlocks.Clear();
            finalTrophyPos.Clear(); basketBlocks.Clear(); boonBlocks.Clear();
            nonSurprisingElementBlocks.Clear(); randomboonTrophyPositions.Clear();

            // Refills the background pool from the permanent list when earlier builds have used it
            // up.
            if (listOfBackgroundTexutures.Count <= 0)
                listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();

            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;

            // Each row list is emptied before the outer list is cleared.
            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
                DrawingBlocks.lstRows[i].Clear();

            DrawingBlocks.lstRows.Clear();

            DrawingBlocks.Reset();


            DrawingBlocks.AddRow(new Vector3(4.0f, 0.0f, 0.0f), 14, BlockDirection.MoveLeft);
            DrawingBlocks.AddRow(new Vector3(0.0f, 2.0f, -1.0f), 8, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(6.0f, 4.0f, -2.0f), 10, BlockDirection.MoveLeft, 1, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(14.0f, 2.0f, -1.0f), 8, BlockDirection.MoveRight);
            
            // Read after the AddRow calls; the per-row placement loops and the Christmas part
            // totals use it.
            noOfRows = DrawingBlocks.lstRows.Count;

            // Ladder, junction and station positions index into the rows, so the rows built above
            // must be long enough. For example, lstRows[2][8] needs row 2 to hold at least nine
            // blocks.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][7], BlockDirection.MoveUp);
           

            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][8], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][3], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][5], BlockDirection.MoveUp);
            

            // The junctions on lstRows[2][5], [3][3] and [2][8] sit on the same blocks as the
            // ladders above, with matching up or down directions.
            DrawingBlocks.AddJunctionPoints(JunctionType.FourthJ, BlockDirection.MoveRight, DrawingBlocks.lstRows[1][4]);
            DrawingBlocks.AddJunctionPoints(JunctionType.FourthJ, BlockDirection.MoveRight, DrawingBlocks.lstRows[2][1]);
            DrawingBlocks.AddJunctionPoints(JunctionType.SecondJ, BlockDirection.MoveUp, DrawingBlocks.lstRows[2][5]);
            DrawingBlocks.AddJunctionPoints(JunctionType.NinethJ, BlockDirection.MoveDown, DrawingBlocks.lstRows[3][3]);
            DrawingBlocks.AddJunctionPoints(JunctionType.NinethJ, BlockDirection.MoveDown, DrawingBlocks.lstRows[2][8]);
                       
            DrawingBlocks.AddHeliStation(1, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(2, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(2, 5, BlockDirection.MoveUp);
            DrawingBlocks.AddHeliStation(2, 9, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(3, 7, BlockDirection.MoveRight);
            
            // Exactly four candidates, one per row, so all four are consumed by
            // AssingningDynamicBoonBlocks.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][6]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][3]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][1]);

            AssingningDynamicBoonBlocks(level);

            DynamicAllocationOfElements(level);

            // Takes half the span between minPosBlock and maxPosBlock. Example: min (0,0,-2) and
            // max (14,4,0) give (7,2,1), and the camera then sits at (7,9,18).
            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            CameraCenter = CameraCenterLookat + new Vector3(0.0f, 7.0f, 17.0f);
            ResetDrawingBlocks(level[1]);

        }

        /// <summary>
        /// Builds the six-row layout. Before rebuilding, it drops what the previous build picked:
        /// TempTex1, TempTex2 and tempLevelTex. It also clears lstRandomTrophyPositions, so the
        /// four boon picks draw from all six candidates.
        /// </summary>
        private void BlockstructureForLevel7(Level level)
        {
            smallTrophyBlocks.Clear(); surprsingGifts.Clear(); finalTrophyBlocks.Clear();
            finalTrophyPos.Clear(); basketBlocks.Clear(); boonBlocks.Clear();
            listOfSurpriseTexture.Remove(TempTex1);
            listOfSurpriseTexture.Remove(TempTex2);
            nonSurprisingElementBlocks.Clear();

            // Skipped while tempLevelTex is null. The pool is refilled once removals have emptied
            // it.
            if (tempLevelTex != null)
                listOfBackgroundTexutures.Remove(tempLevelTex);
            if (listOfBackgroundTexutures.Count <= 0)
                listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();

            lstRandomTrophyPositions.Clear(); randomboonTrophyPositions.Clear();

            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = lstOfScores;

            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
                DrawingBlocks.lstRows[i].Clear();

            DrawingBlocks.lstRows.Clear();

            DrawingBlocks.Reset();

            DrawingBlocks.AddRow(new Vector3(8.0f, 0.0f, 0.0f), 16, BlockDirection.MoveLeft);
            DrawingBlocks.AddRow(new Vector3(0.0f, 2.0f, -1.0f), 12, BlockDirection.MoveLeft, 8, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(0.0f, 4.0f, -2.0f), 11, BlockDirection.MoveRight);
            // Row 3 has the most blocks; the ladder at lstRows[3][23] and the station at index 25
            // depend on that length.
            DrawingBlocks.AddRow(new Vector3(5.0f, 6.0f, -3.0f), 26, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(25.0f, 4.0f, -2.0f), 10, BlockDirection.MoveLeft, 3, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(23.0f, 2.0f, -1.0f), 10, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
            
            noOfRows = DrawingBlocks.lstRows.Count;

            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][0], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][10], BlockDirection.MoveUp);
            
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][23], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[4][0], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[5][0], BlockDirection.MoveDown);

            DrawingBlocks.AddHeliStation(1, 11, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(3, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(3, 25, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(4, 9, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(5, 9, BlockDirection.MoveRight);

            // One FourthJ call ties together blocks from rows 1, 4 and 5.
            DrawingBlocks.AddJunctionPoints(JunctionType.FourthJ, BlockDirection.MoveDown, DrawingBlocks.lstRows[1][8],DrawingBlocks.lstRows[4][3],DrawingBlocks.lstRows[5][2]);
            DrawingBlocks.AddJunctionPoints(JunctionType.NinethJ, BlockDirection.MoveDown, DrawingBlocks.lstRows[3][23]);
            DrawingBlocks.AddJunctionPoints(JunctionType.FourthJ, BlockDirection.MoveRight, DrawingBlocks.lstRows[3][5]);

            
            // Six candidates, one per row; four are picked, so two stay empty.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][8]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][4]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][5]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[4][2]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[5][1]);

            AssingningDynamicBoonBlocks(level);

            DynamicAllocationOfElements(level);

            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The camera sits 27 units back instead of 17, and slightly lower, to frame this wider
            // board.
            CameraCenter = CameraCenterLookat + new Vector3(0.0f, 6.0f, 27.0f);
            ResetDrawingBlocks(level[1]);

        }
    }
}

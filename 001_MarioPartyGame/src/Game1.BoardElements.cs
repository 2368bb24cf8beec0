/*
 * Builds the game board for each level and handles a few board-side helpers. RelatedBlockStructure
 * picks the builder that matches currentLevel. Each builder first clears the placement lists left
 * by the previous board. It then lays out rows, ladders, junction points and heli stations through
 * DrawingBlocks and calls AssingningDynamicBoonBlocks and then DynamicAllocationOfElements, which
 * place boons, the final trophy, small trophies, baskets, non-surprising elements and gifts on
 * randomly chosen free blocks. Last, it sets the camera. The HUD handlers make score entries blink
 * when coins or mini trophies change, and CheckForValidXML checks the layout of a question file.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ValdaLor;
namespace MarioPartyGame
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Event Handlers
        /// <summary>
        /// Each change handler sets one HUD entry, looked up by its key, to blink three times. The
        /// four handlers differ only in which HUD and which key they touch.
        /// </summary>
        private void computer_MiniTrophyChanged(object sender, EventArgs e)
        {
            monsterHUD.Entries["TrophyMonster"].Blink = true;
            monsterHUD.Entries["TrophyMonster"].NoOfBlink = 3;
        }

        private void computer_CoinChanged(object sender, EventArgs e)
        {
            monsterHUD.Entries["McMonster"].Blink = true;
            monsterHUD.Entries["McMonster"].NoOfBlink = 3;
        }

        /// <summary>
        /// These are the hero counterparts of the two computer handlers above and act on heroHUD
        /// instead of monsterHUD.
        /// </summary>
        private void hero_MiniTrophyChanged(object sender, EventArgs e)
        {
            heroHUD.Entries["TrophyHero"].Blink = true;
            heroHUD.Entries["TrophyHero"].NoOfBlink = 3;
        }

        private void hero_CoinChanged(object sender, EventArgs e)
        {
            heroHUD.Entries["GcHero"].Blink = true;
            heroHUD.Entries["GcHero"].NoOfBlink = 3;
        }

        #endregion

        #region To Test the XML Structure
        /// <summary>
        /// THIS IS DONE TO TEST THE QUESTION XML FILE STRUCTURE
        /// </summary>
        bool CheckForValidXML(string path)
        {
            // Loads the question file and walks the root element StructureofXML. Its second child
            // node is taken as the list of categories, and each category's children are taken as
            // questions. The first problem found ends the check.
            XmlDocument doc = new XmlDocument();
            // Setting XmlResolver to null stops the loader from fetching external DTDs or entities
            // that the file refers to.
            doc.XmlResolver = null;
            doc.Load(path);
            for (int i = 0; i < doc["StructureofXML"].ChildNodes[1].ChildNodes.Count; i++)
            {
                //checking no.of attributes
                for (int j = 0; j < doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes.Count; j++)
                {
                    // Each question must carry exactly six attributes. Attribute 0 names the
                    // question in the error text, attributes 1 to 4 are compared as options, and
                    // the last attribute is the answer.
                    if (doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes.Count != 6)
                    {
                        // The same message goes to both ErrorListInXML and errorMessage, so a
                        // failed call adds only the first error found in this file.
                        ErrorListInXML.Add(("In the FileName:" + doc.BaseURI + "\nIn the Category : "
                       + doc["StructureofXML"].ChildNodes[1].ChildNodes[i].Name).ToString() + "\nFor the Question : " +
                       doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[0].Value.ToString()
                       + " \nError: There should be Only 6 attributes\n\n");
                        errorMessage.Append(("In the FileName:" + doc.BaseURI + "\nIn the Category : "
                       + doc["StructureofXML"].ChildNodes[1].ChildNodes[i].Name).ToString() + "\nFor the Question : " +
                       doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[0].Value.ToString()
                       + " \nError: There should be Only 6 attributes\n\n");
                        return false;
                    }
                    // k runs from 1 to Count-2, so with six attributes it compares indexes 1
                    // through 4 against index 5. Both sides are trimmed and lowercased, so an
                    // option of " Paris" matches an answer of "paris ".
                    for (int k = 1; k < doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes.Count - 1; k++)
                    {
                        //ignoring the 1st & last attribute
                        //CHECKING  2: THE ANSWER YOU HAVE MENTIONED IN THE XML MATCHES WITH ANY OF THE OPTIONS
                        if (doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[k].Value.TrimStart().TrimEnd().ToLower() ==
                            doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].
                            Attributes[doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes.Count - 1].Value.TrimStart().TrimEnd().ToLower())
                        {
                            // With six attributes the loop always runs, so the matchNotFound field
                            // is always set for the current question before the check below reads
                            // it.
                            matchNotFound = false;
                            break;
                        }
                        else
                        {
                            matchNotFound = true;
                        }
                    }
                    if (matchNotFound)
                    {
                        ErrorListInXML.Add(("In the FileName:" + doc.BaseURI + "\nIn the Category : " + doc["StructureofXML"].
                            ChildNodes[1].ChildNodes[i].Name).ToString() + "\nFor the Question : " +
                            doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[0].Value.ToString()
                            + " \nError: The Answer you have mentioned in the XML is not matching with the Options given\n\n");
                        errorMessage.Append(("In the FileName:" + doc.BaseURI + "\nIn the Category : " + doc["StructureofXML"].
                           ChildNodes[1].ChildNodes[i].Name).ToString() + "\nFor the Question : " +
                           doc["StructureofXML"].ChildNodes[1].ChildNodes[i].ChildNodes[j].Attributes[0].Value.ToString()
                           + " \nError: The Answer you have mentioned in the XML is not matching with the Options given\n\n");
                        return false;
                    }
                }
            }
            // Reached only when every question in every category passed both the attribute count
            // check and the answer check.
            return true;
        }
        #endregion

        #region For Garbage Collector
        /// <summary>
        /// To Remove the given number of elements from the start of the block model list
        /// </summary>
        void RemoveElementsInTheList(int noOfElements)
        {
            // Removes entries from the front one at a time, and each RemoveAt(0) shifts the rest
            // down. List.RemoveAt throws ArgumentOutOfRangeException on an empty list, so
            // noOfElements must not exceed lstBlockModels.Count. A value of zero or less removes
            // nothing.
            for (int i = 0; i < noOfElements; i++)
            {
                lstBlockModels.RemoveAt(0);
            }
        }
        #endregion

        #region To Call the Block Structure For Each Level
        /// <summary>
        /// To call the Block Structure for respective Levels
        /// </summary>
        void RelatedBlockStructure(Level level)
        {
            // The dispatch compares currentLevel against levels[0] to levels[9] and ignores the
            // level argument. If currentLevel matches none of them, no board is built.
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
            else if (currentLevel == levels[6])
            {
                BlockstructureForLevel7(currentLevel);
            }
            else if (currentLevel == levels[7])
            {
                BlockstructureForLevel8(currentLevel);
            }
            else if (currentLevel == levels[8])
            {
                BlockstructureForLevel9(currentLevel);
            }
            else if (currentLevel == levels[9])
            {
                // For the tenth entry, the board is built only while levelIndex differs from
                // noOfLevels.
                if (levelIndex != noOfLevels)
                {
                    BlockstructureForLevel10(currentLevel);
                }
            }
        }
        #endregion

        #region Dynamic Block Structure
        /// <summary>
        /// To Assign Gift,Small Trophies,Non Surprising Elements,Basket Models Dynamically
        /// </summary>
        void DynamicAllocationOfElements(Level level)
        {
            // Must run after the rows and the boon and final trophy blocks exist. For each row in
            // turn it places a small trophy, then a basket, then a non-surprising element, then a
            // gift. Each one goes on a random block, redrawn until none of that element's excluded
            // flags is set. Each row needs at least one block free of those flags, or its retry
            // loop keeps running.
            int xPos;
            // There is one Christmas tree part per row, so both hero and computer need noOfRows
            // parts. A four-row board gives four.
            christmasTreeCount = noOfRows;
            hero.TotalChristmasParts = christmasTreeCount;
            computer.TotalChristmasParts = christmasTreeCount;

            // A difficulty other than these three leaves minimumScoreForTrophy at whatever value
            // it held before.
            if (LevelManager.Difficulty == DifficultyLevel.Easy)
            {
                minimumScoreForTrophy = 20;
            }
            if (LevelManager.Difficulty == DifficultyLevel.Normal)
            {
                minimumScoreForTrophy = 25;
            }
            if (LevelManager.Difficulty == DifficultyLevel.Hard)
            {
                minimumScoreForTrophy = 30;
            }
            //smallTrophies
            for (int j = 0; j < noOfRows; j++) //add a small Trophy in each row
            {
                xPos = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[j].Count - 1);
                // Small trophies avoid question tags, the final trophy, junction points, stations
                // and all four ladder kinds.
                while (DrawingBlocks.lstRows[j][xPos].IsQuestionTagExisting || DrawingBlocks.lstRows[j][xPos].IsFinalTrophyPresent
                   || DrawingBlocks.lstRows[j][xPos].IsJunctionPointExisting || DrawingBlocks.lstRows[j][xPos].IsAnyStationExisting
                    || DrawingBlocks.lstRows[j][xPos].IsUpladderExisting || DrawingBlocks.lstRows[j][xPos].IsDownladderExisting
                    || DrawingBlocks.lstRows[j][xPos].IsFrontladderExisting || DrawingBlocks.lstRows[j][xPos].IsBackWardladderExisting)
                {
                    //keep looping unless a valid position is found
                    xPos = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[j].Count - 1);
                }
                // smallTrophyBlocks[j] refers to the block just added only because the builders
                // clear the list first. lstSmallTrophies must hold at least noOfRows models.
                smallTrophyBlocks.Add(DrawingBlocks.lstRows[j][xPos]);
                lstSmallTrophies[j].AssignParent(level[1]);
                // Places the trophy model one unit above and half a unit behind its block.
                lstSmallTrophies[j].Position = smallTrophyBlocks[j].position + new Vector3(0, 1, -0.5f);                
                lstSmallTrophies[j].Visible = true;
            }
            // The group goes to DrawingBlocks before the next loop starts. The later loops test
            // flags such as IsTrophyPresent on the blocks taken here.
            DrawingBlocks.AddSmallTrophys(smallTrophyBlocks);
            noOfTimesToIncrease = smallTrophyBlocks.Count;
            // eachTimeScale splits unitOfScale into one step per small trophy. With four rows,
            // each step is a quarter of unitOfScale.
            eachTimeScale = unitOfScale / noOfTimesToIncrease;
            // align the baskets on the rows
            for (int j = 0; j < noOfRows; j++)
            {
                xPos = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[j].Count - 1);
                // Baskets skip blocks with trophies, the final trophy, stations or ladders, but
                // they are not kept off junction points or question tags.
                while (DrawingBlocks.lstRows[j][xPos].IsTrophyPresent || DrawingBlocks.lstRows[j][xPos].IsFinalTrophyPresent 
                    || DrawingBlocks.lstRows[j][xPos].IsAnyStationExisting || DrawingBlocks.lstRows[j][xPos].IsUpladderExisting 
                    || DrawingBlocks.lstRows[j][xPos].IsDownladderExisting || DrawingBlocks.lstRows[j][xPos].IsFrontladderExisting 
                    || DrawingBlocks.lstRows[j][xPos].IsBackWardladderExisting)
                {
                    //keep looping unless a valid position is found
                    xPos = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[j].Count - 1);
                }
                basketBlocks.Add(DrawingBlocks.lstRows[j][xPos]);
                // The basket floats two units above its block's position.
                lstBaskets[j].Position = new Vector3(basketBlocks[j].position.X, basketBlocks[j].position.Y + 2f, basketBlocks[j].position.Z);

                lstBaskets[j].AssignParent(level[1]);

                lstBaskets[j].Visible = true;
            }

            DrawingBlocks.AddBaskets(basketBlocks);
            // Two different indexes are drawn. The retry loop can end only if the range can yield
            // two different values.
            typeOfNonSurprise = RandomVarClass.GetRandomInt(0, lstNonSurprisingElements.Count);
            typeOfNonSurprise1 = RandomVarClass.GetRandomInt(0, lstNonSurprisingElements.Count);
            while (typeOfNonSurprise == typeOfNonSurprise1)
            {
                typeOfNonSurprise1 = RandomVarClass.GetRandomInt(0, lstNonSurprisingElements.Count);
            }
            for (int j = 0; j < noOfRows; j++)
            {//one non surprising element in each line
                xPos = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[j].Count - 1);
                // Non-surprising elements also avoid baskets and gift blocks, on top of the
                // trophy, station and ladder checks.
                while (DrawingBlocks.lstRows[j][xPos].IsTrophyPresent || DrawingBlocks.lstRows[j][xPos].IsFinalTrophyPresent ||
                    DrawingBlocks.lstRows[j][xPos].IsBasketPresent
                       || DrawingBlocks.lstRows[j][xPos].IsAnyStationExisting || DrawingBlocks.lstRows[j][xPos].IsGiftExisting
                       || DrawingBlocks.lstRows[j][xPos].IsUpladderExisting || DrawingBlocks.lstRows[j][xPos].IsDownladderExisting
                       || DrawingBlocks.lstRows[j][xPos].IsFrontladderExisting || DrawingBlocks.lstRows[j][xPos].IsBackWardladderExisting)
                {
                    //keep looping unless a valid position is found
                    xPos = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[j].Count - 1);
                }
                nonSurprisingElementBlocks.Add(DrawingBlocks.lstRows[j][xPos]);
                lstNonSurprisingElements[j].AssignParent(level[1]);
                // Raised half a unit and moved half a unit back from the block.
                lstNonSurprisingElements[j].Position = new Vector3(nonSurprisingElementBlocks[j].position.X,
                    nonSurprisingElementBlocks[j].position.Y + 0.5f, nonSurprisingElementBlocks[j].position.Z - 0.5f);
                lstNonSurprisingElements[j].Visible = true;
            }
            DrawingBlocks.AddNonSurprisingElement(nonSurprisingElementBlocks);

            //surprisingelements
            for (int j = 0; j < noOfRows; j++) //Gift in each row
            {
                xPos = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[j].Count - 1);
                // Gifts avoid trophies, the final trophy, baskets, stations and non-surprising
                // elements. Ladder blocks are not excluded here.
                while (DrawingBlocks.lstRows[j][xPos].IsTrophyPresent || DrawingBlocks.lstRows[j][xPos].IsFinalTrophyPresent || 
                    DrawingBlocks.lstRows[j][xPos].IsBasketPresent || DrawingBlocks.lstRows[j][xPos].IsAnyStationExisting || 
                    DrawingBlocks.lstRows[j][xPos].IsNonSurprisingElementPresent)
                {
                    //keep looping unless a valid position is found
                    xPos = RandomVarClass.GetRandomInt(0, DrawingBlocks.lstRows[j].Count - 1);
                }
                surprsingGifts.Add(DrawingBlocks.lstRows[j][xPos]);
            }
            DrawingBlocks.AddStars(surprsingGifts);

            // When the working list is empty, it is rebuilt from permanentListOfSurpriseElements.
            // ToList makes a new list, so later changes to the working list never touch the
            // permanent one.
            if (listOfSurpriseTexture.Count <= 0)
                listOfSurpriseTexture = permanentListOfSurpriseElements.ToList();
            typeOfSurprise = RandomVarClass.GetRandomInt(0, listOfSurpriseTexture.Count);
            typeOfSurprise1 = RandomVarClass.GetRandomInt(0, listOfSurpriseTexture.Count);
            while (typeOfSurprise == typeOfSurprise1)
            {
                typeOfSurprise1 = RandomVarClass.GetRandomInt(0, listOfSurpriseTexture.Count);
            }
            // TempTex1 and TempTex2 end up holding two different entries of the surprise texture
            // list.
            TempTex1 = listOfSurpriseTexture[typeOfSurprise];
            TempTex2 = listOfSurpriseTexture[typeOfSurprise1];
        }
        /// <summary>
        /// To Assign RandomBoon,FinalTrophy and one randomly selected level background Texture
        /// </summary>
        void AssingningDynamicBoonBlocks(Level level)
        {
            int randomboonTrophy;
            // Draws four distinct blocks from randomboonTrophyPositions and redraws any pick
            // already in lstRandomTrophyPositions. Each builder supplies exactly four candidates,
            // so all four are used and only their roles are random.
            for (int i = 0; i < 4; i++)
            {
                Block randomboonPosition;
                randomboonTrophy = RandomVarClass.GetRandomInt(0, randomboonTrophyPositions.Count);
                randomboonPosition = randomboonTrophyPositions[randomboonTrophy];
                while (lstRandomTrophyPositions.Contains(randomboonPosition))//to skip the already selected blockpositions
                {
                    randomboonTrophy = RandomVarClass.GetRandomInt(0, randomboonTrophyPositions.Count);
                    randomboonPosition = randomboonTrophyPositions[randomboonTrophy];
                }
                lstRandomTrophyPositions.Add(randomboonPosition);
                // The fourth pick becomes the final trophy block, and the first three become
                // boons.
                if (i == 3)
                {
                    finalTrophyBlocks.Add(randomboonPosition);

                    // Stand, stem and leaves share one position, half a unit behind the final
                    // trophy block, and join the same parent group as the board blocks.
                    treeStand.Position = finalTrophyBlocks[0].position + new Vector3(0f, 0f, -0.5f);
                    treeStand.AssignParent(level[1]);
                    treeStand.Visible = true;

                    treeStem.Position = finalTrophyBlocks[0].position + new Vector3(0f, 0f, -0.5f);
                    treeStem.AssignParent(level[1]);
                    treeStem.Visible = true;
                    
                    treeLeaves.Position = finalTrophyBlocks[0].position + new Vector3(0f, 0f, -0.5f);
                    treeLeaves.AssignParent(level[1]);
                    treeLeaves.Visible = true;                      
                }
                else
                {
                    boonBlocks.Add(randomboonPosition);
                }
            }
            DrawingBlocks.AddBoons(boonBlocks);
            DrawingBlocks.AddFinalTrophy(finalTrophyBlocks);
            // finalTrophyPos gets only the final trophy's position, and the builders clear it
            // beforehand.
            finalTrophyPos.Add(finalTrophyBlocks[0].position);

            // Uses the same refill-and-pick scheme as the surprise textures and chooses one
            // background texture into tempLevelTex.
            if (listOfBackgroundTexutures.Count <= 0)
                listOfBackgroundTexutures = PermanentOfBackgroundTexutures.ToList();
            typeOflevelTex = RandomVarClass.GetRandomInt(0, listOfBackgroundTexutures.Count);
            tempLevelTex = listOfBackgroundTexutures[typeOflevelTex];
        }
        #endregion

        #region Level1
        /// <summary>
        /// Builds the first board: four flat rows, four front and back ladders, four junction
        /// points and four heli stations. Random placement and camera setup follow.
        /// </summary>
        void BlockstructureForLevel1(Level level)
        {
            //clear the lists of last levels
            smallTrophyBlocks.Clear();
            // The placement code appends to these lists and then reads them by row index. Entries
            // left from the previous board would shift every index and point at old blocks.
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            nonSurprisingElementBlocks.Clear();
            randomboonTrophyPositions.Clear();
            //set the parent for all the blocks to be the one of the block groups
            DrawingBlocks.parent = level[1];
            // DrawingBlocks shares the same score list object as the game rather than keeping its
            // own.
            DrawingBlocks.lstOfScores = this.lstOfScores;
            // clear the list of blocks on the map in case of map switching
            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            // Each row is emptied before the outer list is cleared and DrawingBlocks.Reset is
            // called, so the new rows start from nothing.
            DrawingBlocks.lstRows.Clear();
            DrawingBlocks.Reset();

            //add rows of blocks on the map
            DrawingBlocks.AddRow(new Vector3(0, 0, 0), 15, BlockDirection.MoveLeft, 12, BlockDirection.MoveRight);
            // Each AddRow takes a start position and a count with a direction, and optionally a
            // second count and direction.
            DrawingBlocks.AddRow(new Vector3(0, 0, -3), 5, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(4, 0, -6), 7, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(10, 0, -3), 5, BlockDirection.MoveRight);
            // Four rows here, and noOfRows decides how many of each element
            // DynamicAllocationOfElements places.
            noOfRows = DrawingBlocks.lstRows.Count;
            //add ladders to the map
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][2], BlockDirection.MoveFront);
            // Ladders, junction points and stations are added before random placement so the
            // placement checks can see their flags and avoid those blocks.
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][4], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][6], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][2], BlockDirection.MoveBackward);
            //add junction points
            DrawingBlocks.AddJunctionPoints(JunctionType.SkipY, BlockDirection.MoveBackward, DrawingBlocks.lstRows[0][2]);
            DrawingBlocks.AddJunctionPoints(JunctionType.YonX, BlockDirection.MoveBackward, DrawingBlocks.lstRows[1][2]);
            DrawingBlocks.AddJunctionPoints(JunctionType.XonY, BlockDirection.MoveForward, DrawingBlocks.lstRows[3][2]);
            DrawingBlocks.AddJunctionPoints(JunctionType.YonX, BlockDirection.MoveForward, DrawingBlocks.lstRows[0][12]);
            //add station to the map

            DrawingBlocks.AddHeliStation(0, 0, BlockDirection.MoveLeft, true);
            // AddHeliStation takes a row index, a block index, a direction and an optional flag.
            // On this board the flag is set only for row 0's first station.
            DrawingBlocks.AddHeliStation(0, 14, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(1, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(3, 4, BlockDirection.MoveRight);

            // Exactly four candidates, one per row, and AssingningDynamicBoonBlocks uses all of
            // them.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][8]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][3]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][3]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][1]);
            // Boons and the final trophy are placed first so the later small trophy and gift
            // passes can skip the final trophy block.
            AssingningDynamicBoonBlocks(level);

            //add trophies on the map
            DynamicAllocationOfElements(level);
            // The look-at point is half the span from minPosBlock to maxPosBlock, and the camera
            // sits 5 up and 15 back from it.
            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            CameraCenter = CameraCenterLookat + new Vector3(0, 5, 15);
            // ResetDrawingBlocks receives the same group that was set as DrawingBlocks.parent.
            ResetDrawingBlocks(level[1]);
        }
        #endregion

        #region Level2
        /// <summary>
        /// Second board: the rows sit at heights 0, 2, 4 and 2, so its five ladders move up and
        /// down instead of front and back.
        /// </summary>
        void BlockstructureForLevel2(Level level)
        {
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            nonSurprisingElementBlocks.Clear();
            // Levels 2 and 3 drop the two textures held in randomNonSurpriseTex from
            // lstNonSurprisingElementTextures. List.Remove takes out one occurrence and does
            // nothing if the texture is absent.
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[0]);
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[1]);
            randomboonTrophyPositions.Clear();

            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = this.lstOfScores;

            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();
            DrawingBlocks.Reset();

            DrawingBlocks.AddRow(new Vector3(4, 0, 0), 14, BlockDirection.MoveLeft);
            DrawingBlocks.AddRow(new Vector3(0, 2, -1), 8, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(6, 4, -2), 10, BlockDirection.MoveLeft, 1, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(14, 2, -1), 8, BlockDirection.MoveRight);
            noOfRows = DrawingBlocks.lstRows.Count;

            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][0], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][7], BlockDirection.MoveUp);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][8], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][3], BlockDirection.MoveDown);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][5], BlockDirection.MoveUp);

            DrawingBlocks.AddJunctionPoints(JunctionType.YonX, BlockDirection.MoveBackward, DrawingBlocks.lstRows[1][4]);
            DrawingBlocks.AddJunctionPoints(JunctionType.YonX, BlockDirection.MoveBackward, DrawingBlocks.lstRows[2][1]);
            // Row 2 block 5 carries an up ladder, a SkipXUp junction and an upward station
            // together.
            DrawingBlocks.AddJunctionPoints(JunctionType.SkipXUp, BlockDirection.MoveUp, DrawingBlocks.lstRows[2][5]);
            DrawingBlocks.AddJunctionPoints(JunctionType.YonXDown, BlockDirection.MoveForward, DrawingBlocks.lstRows[3][3]);
            DrawingBlocks.AddJunctionPoints(JunctionType.YonXDown, BlockDirection.MoveForward, DrawingBlocks.lstRows[2][8]);

            DrawingBlocks.AddHeliStation(1, 0, BlockDirection.MoveLeft);
            // On this board only row 2's first station gets the extra flag.
            DrawingBlocks.AddHeliStation(2, 0, BlockDirection.MoveLeft,true);
            DrawingBlocks.AddHeliStation(2, 5, BlockDirection.MoveUp);
            DrawingBlocks.AddHeliStation(2, 9, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(3, 7, BlockDirection.MoveRight);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][6]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][3]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][1]);
            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);

            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The camera sits 7 up and 17 back, further out than on level 1 for this taller board.
            CameraCenter = CameraCenterLookat + new Vector3(0, 7, 17);
            ResetDrawingBlocks(level[1]);
        }
        #endregion

        #region Level3
        /// <summary>
        /// Third board: it reuses level 1's rows 0, 1 and 3, but row 2 is a 15 block row starting
        /// at the origin line, at Z of -6. It has five ladders and seven heli stations.
        /// </summary>
        void BlockstructureForLevel3(Level level)
        {
            smallTrophyBlocks.Clear();
            surprsingGifts.Clear();
            finalTrophyBlocks.Clear();
            finalTrophyPos.Clear();
            basketBlocks.Clear();
            boonBlocks.Clear();
            nonSurprisingElementBlocks.Clear();
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[0]);
            lstNonSurprisingElementTextures.Remove(randomNonSurpriseTex[1]);
            randomboonTrophyPositions.Clear();

            DrawingBlocks.parent = level[1];
            DrawingBlocks.lstOfScores = this.lstOfScores;

            for (int i = 0; i < DrawingBlocks.lstRows.Count; i++)
            {
                DrawingBlocks.lstRows[i].Clear();
            }
            DrawingBlocks.lstRows.Clear();
            DrawingBlocks.Reset();

            DrawingBlocks.AddRow(new Vector3(0, 0, 0), 15, BlockDirection.MoveLeft, 12, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(0, 0, -3), 5, BlockDirection.MoveLeft, 2, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(0, 0, -6), 15, BlockDirection.MoveLeft, 4, BlockDirection.MoveRight);
            DrawingBlocks.AddRow(new Vector3(10, 0, -3), 5, BlockDirection.MoveRight);
            noOfRows = DrawingBlocks.lstRows.Count;

            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[0][2], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[1][4], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][7], BlockDirection.MoveFront);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[2][10], BlockDirection.MoveBackward);
            DrawingBlocks.AddLadder(DrawingBlocks.lstRows[3][2], BlockDirection.MoveBackward);

            DrawingBlocks.AddJunctionPoints(JunctionType.SkipY, BlockDirection.MoveBackward, DrawingBlocks.lstRows[0][2]);
            // The Block array overload attaches one junction definition to two blocks, here row 1
            // block 2 and row 2 block 4.
            DrawingBlocks.AddJunctionPoints(JunctionType.YonX, BlockDirection.MoveBackward, new Block[2] { DrawingBlocks.lstRows[1][2], DrawingBlocks.lstRows[2][4] });
            DrawingBlocks.AddJunctionPoints(JunctionType.XonY, BlockDirection.MoveForward, new Block[2]{DrawingBlocks.lstRows[2][10], DrawingBlocks.lstRows[3][2] });
            DrawingBlocks.AddJunctionPoints(JunctionType.YonX, BlockDirection.MoveForward, DrawingBlocks.lstRows[0][12]);
            // Row 2 block 7 holds a front ladder, a SkipX junction and a front-facing station at
            // once.
            DrawingBlocks.AddJunctionPoints(JunctionType.SkipX, BlockDirection.MoveRight, DrawingBlocks.lstRows[2][7]);

            DrawingBlocks.AddHeliStation(0, 0, BlockDirection.MoveLeft, true);
            DrawingBlocks.AddHeliStation(0, 14, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(1, 0, BlockDirection.MoveLeft);
            DrawingBlocks.AddHeliStation(2, 0, BlockDirection.MoveLeft,true);
            DrawingBlocks.AddHeliStation(2, 14, BlockDirection.MoveRight);
            DrawingBlocks.AddHeliStation(2, 7, BlockDirection.MoveFront);
            DrawingBlocks.AddHeliStation(3, 4, BlockDirection.MoveRight);
            

            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[0][8]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[1][3]);
            // Boon candidates are not checked against ladders or stations, so this candidate is
            // the same block that holds the ladder, junction and station above.
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[2][7]);
            randomboonTrophyPositions.Add(DrawingBlocks.lstRows[3][1]);
            AssingningDynamicBoonBlocks(level);
            DynamicAllocationOfElements(level);
            CameraCenterLookat = (DrawingBlocks.maxPosBlock - DrawingBlocks.minPosBlock) / 2;
            // The camera offset is 6 up and 15 back from the look-at point.
            CameraCenter = CameraCenterLookat + new Vector3(0, 6, 15);
            ResetDrawingBlocks(level[1]);
        }
        #endregion
    }
}

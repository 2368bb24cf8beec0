using Microsoft.Xna.Framework;
using ValdaLor;

namespace MarioPartyGame
{
	//the class for each block in the game
	public class Block 
	{
		/// <summary>
		/// Holds the data for one board square; each flag marks an item present on that square.
		/// </summary>
		public GameObject model;//to load model
		public Vector3 position;//position
		public BlockDirection blockDirection;
		internal string modelName;
		//to specify direction for direction block(left,right or forward)
		public bool IsUpladderExisting;//specify block contains up ladder or not
		public bool IsDownladderExisting;//specify block contains down ladder or not
		public bool IsFrontladderExisting;//specify block contains front ladder or not
		public bool IsBackWardladderExisting;//specify block contains backward ladder
		public bool IsGemExisting;//specify block contains gems
		public bool IsJunctionPointExisting;//specify block contains junction
		public JunctionType junctionType;
		// to specify junction type(cross way or three way or switching)
		public bool IsQuestionTagExisting;//specify block contains question tag
		public bool IsAnyStationExisting;
		//specify block contains gift box or any trophy or any final trophies

		//for stationary elements
		public bool IsGiftExisting;//specifu block contains any stationary elements
		/// <summary>
		/// Trophy and final trophy flags are separate from the gift flag.
		/// </summary>
		public bool IsTrophyPresent;
		public bool IsFinalTrophyPresent;

		//for help stations
		public bool LeftHelistationExisting;
		/// <summary>
		/// One flag per direction, so a square can hold helicopter stations on several sides at
		/// once.
		/// </summary>
		public bool RightHelistationExisting;
		public bool UpHelistationExisting;
		public bool DownHelistationExisting;
		public bool FrontHelistationExisting;
		public bool BackwardHelistationExisting;

		public bool IsBasketPresent;
		//specify block contains Trap(eg.,,kick/gamble his blocks)
		public bool IsNonSurprisingElementPresent;
		public bool IsBoonExisting;
		public int score;
		/// <summary>
		/// Marks a square with helicopter stations on both sides.
		/// </summary>
		public bool IsBothSidesHelis;
	}
}

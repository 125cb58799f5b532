using UnityEngine;

/**
 * Stage数据
 * Desc：Stage存储内容类（遵循单例模式）
 * */

public partial class StageData  {   
 
	/** 单例 **/
	private static StageData _instance;
	
	//水果全时地图格式信息
	public int[,] _data;
	
	//箭头地图格式信息
	public int[,] _dataArrow;
	
	//边框信息
	public int[,] _dataBorder;
	
	//颜色云彩地图格式信息
	public int[,] _dataColor;
		
	//旋涡地图格式信息
	public int[,] _dataVolution;
	
	//多层地图（手指涂抹）格式信息
	public int[,] _dataSand;
	
	//干草（手指摸能到的）格式信息
	public int[,] _dataMud;
	
	//炮台（手指摸能到的）格式信息
	public int[,] _dataPao;	
	
	//链条格式信息
	public int[,] _dataChain;	
	
	/** 背景画面 **/	
	
	 //背景画面：空
	public const int BACKGROUND_BLANK 						= 00;
	
	 //背景画面：墙壁
 	public const int BACKGROUND_WALL 							= 01;
	
	//背景画面：金色的墙
	public const int BACKGROUND_GOLD						= 02;
	
	 //背景画面：链条1
 	public const int BACKGROUND_CHAIN_1 						= 03;
	
	 //背景画面：链条2
 	public const int BACKGROUND_CHAIN_2 						= 04;
	
	 //背景画面：链条3
 	public const int BACKGROUND_CHAIN_3 						= 05;
	
	 //背景画面：链条4
 	public const int BACKGROUND_CHAIN_4 						= 06;
	
	
	 //背景画面：链条5
 	public const int BACKGROUND_CHAIN_5 						= 07;
	
	 //背景画面：蘑菇1
 	public const int BACKGROUND_MUSHROOM_1 				= 08;
	
	 //背景画面：蘑菇2
 	public const int BACKGROUND_MUSHROOM_2 				= 09;
	
	 //背景画面：蘑菇3
 	public const int BACKGROUND_MUSHROOM_3 				= 10;
	
	 //背景画面：蘑菇4
 	public const int BACKGROUND_MUSHROOM_4 				= 11;
	
	 //背景画面：蘑菇5
 	public const int BACKGROUND_MUSHROOM_5 				= 12;
	
	//背景画面:空_方形区域水果不能生成
	public const int BACKGROUND_BLANK_NO_CUBE 			= 13;

	//背景画面:空_方形区域水果不能生成(Mud1)
	public const int BACKGROUND_BLANK_NO_CUBE_MUD_1 	= 14;
	
	//背景画面:空_方形区域水果不能生成(Mud2)
	public const int BACKGROUND_BLANK_NO_CUBE_MUD_2 	= 15;

	//背景画面:空_方形区域水果不能生成(Mud3)
	public const int BACKGROUND_BLANK_NO_CUBE_MUD_3 	= 16;
	
	//背景画面:空_方形区域水果不能生成(Mud4)
	public const int BACKGROUND_BLANK_NO_CUBE_MUD_4 	= 17;
	
	//背景画面:Mud1
	public const int BACKGROUND_MUD_1						= 18;
	
	//背景画面:Mud2
	public const int BACKGROUND_MUD_2						= 19;
	
	//背景画面:Mud3
	public const int BACKGROUND_MUD_3						= 20;
	
	//背景画面:Mud4
	public const int BACKGROUND_MUD_4						= 21;
	
	//背景画面：空(水果被关在里面)
	public const int BACKGROUND_BLANK_TRAPPED_FRUIT 	= 22;

	//背景画面：空(水果被关在玉米里面)
	public const int BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT	= 23;
	
	//背景画面：水果炸弹1
	public const int BACKGROUND_FRUIT_ENEMY_1	= 24;
	
	//背景画面：水果炸弹2
	public const int BACKGROUND_FRUIT_ENEMY_2	= 25;
	
	//背景画面：水果炸弹3
	public const int BACKGROUND_FRUIT_ENEMY_3	= 26;
	
	//背景画面Bug
	public const int BACKGROUND_BUG						= 27;
	
	//背景画面Bug(Mud1)
	public const int BACKGROUND_BUG_MUD_1						= 28;
	
	//背景画面Bug(Mud2)
	public const int BACKGROUND_BUG_MUD_2						= 29;
	
	//背景画面Bug(Mud3)
	public const int BACKGROUND_BUG_MUD_3						= 30;
	
	//背景画面Bug(Mud4)
	public const int BACKGROUND_BUG_MUD_4						= 31;
	
	//背景画面Egg1
	public const int BACKGROUND_EGG_1					= 32;
	
	//背景画面Egg2
	public const int BACKGROUND_EGG_2					= 33;
	
	//背景画面Egg3
	public const int BACKGROUND_EGG_3					= 34;
	
	//背景画面Egg4
	public const int BACKGROUND_EGG_4					= 35;
	
	//背景画面Flower1
	public const int BACKGROUND_FLOWER_1				= 36;
	
	//背景画面Flower2
	public const int BACKGROUND_FLOWER_2				= 37;
	
	//背景画面Flower3
	public const int BACKGROUND_FLOWER_3				= 38;
	
	//背景画面：Mushroom1(Mud1)
	public const int BACKGROUND_MUSHROOM_1_MUD_1 = 39;
	
	//背景画面：Mushroom1(Mud2)
	public const int BACKGROUND_MUSHROOM_1_MUD_2 = 40;
	
	//背景画面：Mushroom1(Mud3)
	public const int BACKGROUND_MUSHROOM_1_MUD_3 = 41;
	
	//背景画面：Mushroom1(Mud4)
	public const int BACKGROUND_MUSHROOM_1_MUD_4 = 42;
	
	//背景画面：Mushroom2(Mud1)
	public const int BACKGROUND_MUSHROOM_2_MUD_1 = 43;
	
	//背景画面：Mushroom2(Mud2)
	public const int BACKGROUND_MUSHROOM_2_MUD_2 = 44;
	
	//背景画面：Mushroom2(Mud3)
	public const int BACKGROUND_MUSHROOM_2_MUD_3 = 45;
	
	//背景画面：Mushroom2(Mud4)
	public const int BACKGROUND_MUSHROOM_2_MUD_4 = 46;
	
	//背景画面：Mushroom3(Mud1)
	public const int BACKGROUND_MUSHROOM_3_MUD_1 = 47;
	
	//背景画面：Mushroom3(Mud2)
	public const int BACKGROUND_MUSHROOM_3_MUD_2 = 48;
	
	//背景画面：Mushroom3(Mud3)
	public const int BACKGROUND_MUSHROOM_3_MUD_3 = 49;
	
	//背景画面：Mushroom3(Mud4)
	public const int BACKGROUND_MUSHROOM_3_MUD_4 = 50;
	
	//背景画面：Mushroom4(Mud1)
	public const int BACKGROUND_MUSHROOM_4_MUD_1 = 51;
	
	//背景画面：Mushroom4(Mud2)
	public const int BACKGROUND_MUSHROOM_4_MUD_2 = 52;
	
	//背景画面：Mushroom4(Mud3)
	public const int BACKGROUND_MUSHROOM_4_MUD_3 = 53;
	
	//背景画面：Mushroom4(Mud4)
	public const int BACKGROUND_MUSHROOM_4_MUD_4 = 54;
	
	//背景画面：Mushroom5(Mud1)
	public const int BACKGROUND_MUSHROOM_5_MUD_1 = 55;
	
	//背景画面：Mushroom5(Mud2)
	public const int BACKGROUND_MUSHROOM_5_MUD_2 = 56;
	
	//背景画面：Mushroom5(Mud3)
	public const int BACKGROUND_MUSHROOM_5_MUD_3 = 57;
	
	//背景画面：Mushroom5(Mud4)
	public const int BACKGROUND_MUSHROOM_5_MUD_4 = 58;
	
	//背景画面：祈祷中
	public const int BACKGROUND_SUN = 59;
	
	//背景画面：Pumpkin1
	public const int BACKGROUND_PUMPKIN_1 = 60;
	
	//背景画面：Pumpkin2
	public const int BACKGROUND_PUMPKIN_2 = 61;
	
	//背景画面：Pumpkin3
	public const int BACKGROUND_PUMPKIN_3 = 62;
	
	//背景画面：Pumpkin4
	public const int BACKGROUND_PUMPKIN_4 = 63;
	
	//背景画面：Key(TEST)
	public const int BACKGROUND_KEY = 64;
	
	//背景画面：Pig(ChristmasPig)
	public const int BACKGROUND_PIG = 65;
	
	 //背景画面：链条1(Mud1)
 	public const int BACKGROUND_CHAIN_1_MUD_1 				= 66;
	
	 //背景画面：链条1(Mud2)
 	public const int BACKGROUND_CHAIN_1_MUD_2 				= 67;
	
	 //背景画面：链条1(Mud3)
 	public const int BACKGROUND_CHAIN_1_MUD_3 				= 68;
	
	 //背景画面：链条1(Mud4)
 	public const int BACKGROUND_CHAIN_1_MUD_4 				= 69;
	
	 //背景画面：链条2(Mud1)
 	public const int BACKGROUND_CHAIN_2_MUD_1 				= 70;
	
	 //背景画面：链条2(Mud2)
 	public const int BACKGROUND_CHAIN_2_MUD_2 				= 71;
	
	 //背景画面：链条2(Mud3)
 	public const int BACKGROUND_CHAIN_2_MUD_3 				= 72;
	
	 //背景画面：链条2(Mud4)
 	public const int BACKGROUND_CHAIN_2_MUD_4 			= 73;
	
	 //背景画面：链条3(Mud1)
 	public const int BACKGROUND_CHAIN_3_MUD_1 				= 74;
	
	 //背景画面：链条3(Mud2)
 	public const int BACKGROUND_CHAIN_3_MUD_2 			= 75;
	
	 //背景画面：链条3(Mud3)
 	public const int BACKGROUND_CHAIN_3_MUD_3 				= 76;
	
	 //背景画面：链条3(Mud4)
 	public const int BACKGROUND_CHAIN_3_MUD_4 				= 77;
	
	 //背景画面：链条4(Mud1)
 	public const int BACKGROUND_CHAIN_4_MUD_1 				= 78;
	
	 //背景画面：链条4(Mud2)
 	public const int BACKGROUND_CHAIN_4_MUD_2 				= 79;
	
	 //背景画面：链条4(Mud3)
 	public const int BACKGROUND_CHAIN_4_MUD_3 				= 80;
	
	 //背景画面：链条4(Mud4)
 	public const int BACKGROUND_CHAIN_4_MUD_4 				= 81;
	
	 //背景画面：链条5(Mud1)
 	public const int BACKGROUND_CHAIN_5_MUD_1 				= 82;
	
	 //背景画面：链条5(Mud2)
 	public const int BACKGROUND_CHAIN_5_MUD_2 				= 83;
	
	 //背景画面：链条5(Mud3)
 	public const int BACKGROUND_CHAIN_5_MUD_3 				= 84;
	
	 //背景画面：链条5(Mud4)
 	public const int BACKGROUND_CHAIN_5_MUD_4 				= 85;
	
	//背景画面:蜂蜜池
	public const int BACKGROUND_HONEY 							= 86;

	//背景画面:蜂蜜池
	public const int BACKGROUND_HONEY_POT_1 						= 87;
	
	//背景画面:蜂蜜池
	public const int BACKGROUND_HONEY_POT_2 						= 88;
	
	//背景画面:蜂蜜池
	public const int BACKGROUND_HONEY_POT_3 						= 89;
	
	//背景画面:云朵链条1
	public const int BACKGROUND_CLOUD_CHAIN_1  = 90;
	
	//背景画面:云朵链条2
	public const int BACKGROUND_CLOUD_CHAIN_2  = 91;
	
	//背景画面:云朵链条3
	public const int BACKGROUND_CLOUD_CHAIN_3  = 92;
	
	//背景画面:Key云朵链条1
	public const int BACKGROUND_KEY_CLOUD_CHAIN_1 = 93;
	
	//背景画面:Key云朵链条2
	public const int BACKGROUND_KEY_CLOUD_CHAIN_2 = 94;
	
	//背景画面:Key云朵链条3
	public const int BACKGROUND_KEY_CLOUD_CHAIN_3 = 95;
	
	//背景画面:云朵墙壁1
	public const int BACKGROUND_CLOUD_WALL_1  = 96;
	
	//背景画面:云朵墙壁2
	public const int BACKGROUND_CLOUD_WALL_2  = 97;
	
	//背景画面:云朵墙壁3
	public const int BACKGROUND_CLOUD_WALL_3  = 98;
	
	//背景画面:云朵墙壁1(Mud1)
	public const int BACKGROUND_CLOUD_WALL_1_MUD_1  = 99;
	
	//背景画面:云朵墙壁1(Mud2)
	public const int BACKGROUND_CLOUD_WALL_1_MUD_2  = 100;
	
	//背景画面:云朵墙壁1(Mud3)
	public const int BACKGROUND_CLOUD_WALL_1_MUD_3  = 101;
	
	//背景画面:云朵墙壁1(Mud4)
	public const int BACKGROUND_CLOUD_WALL_1_MUD_4  = 102;
	
	//背景画面:云朵墙壁2(Mud1)
	public const int BACKGROUND_CLOUD_WALL_2_MUD_1  = 103;
	
	//背景画面:云朵墙壁2(Mud2)
	public const int BACKGROUND_CLOUD_WALL_2_MUD_2  = 104;
	
	//背景画面:云朵墙壁2(Mud3)
	public const int BACKGROUND_CLOUD_WALL_2_MUD_3  = 105;
	
	//背景画面:云朵墙壁2(Mud4)
	public const int BACKGROUND_CLOUD_WALL_2_MUD_4  = 106;
	
	//背景画面:云朵墙壁3(Mud1)
	public const int BACKGROUND_CLOUD_WALL_3_MUD_1  = 107;
	
	//背景画面:云朵墙壁3(Mud2)
	public const int BACKGROUND_CLOUD_WALL_3_MUD_2  = 108;
	
	//背景画面:云朵墙壁3(Mud3)
	public const int BACKGROUND_CLOUD_WALL_3_MUD_3  = 109;
	
	//背景画面:云朵墙壁3(Mud4)
	public const int BACKGROUND_CLOUD_WALL_3_MUD_4  = 110;
	
  	//背景画面：爆彈1
  	public const int BACKGROUND_BOMB_1   				= 111;
	
  	//背景画面：爆彈2
  	public const int BACKGROUND_BOMB_2   				= 136;
	
  	//背景画面：爆彈3
  	public const int BACKGROUND_BOMB_3   				= 161;
	
  	//背景画面：爆彈5
  	public const int BACKGROUND_BOMB_5   				= 186;
	
  	//背景画面：爆彈max
  	public const int BACKGROUND_BOMB_MAX 				= 211;
	
	//背景画面:Bug链条1
	public const int BACKGROUND_BUG_CHAIN_1 = 212;
	
	//背景画面:Bug链条2
	public const int BACKGROUND_BUG_CHAIN_2 = 213;
	
	//背景画面:Bug链条3
	public const int BACKGROUND_BUG_CHAIN_3 = 214;
	
	//背景画面:Bug链条4
	public const int BACKGROUND_BUG_CHAIN_4 = 215;
	
	//背景画面:Bug链条5
	public const int BACKGROUND_BUG_CHAIN_5 = 216;
	
	//背景画面:Flower立方体1-1
	public const int BACKGROUND_FLOWER_CUBE1_1 = 217;  
	
	//背景画面:Flower立方体1-2
	public const int BACKGROUND_FLOWER_CUBE1_2 = 218; 
	
	//背景画面:Flower立方体1-3
	public const int BACKGROUND_FLOWER_CUBE1_3 = 219; 
	
	//背景画面:Flower立方体2-1
	public const int BACKGROUND_FLOWER_CUBE2_1 = 220; 
	
	//背景画面:Flower立方体2-2
	public const int BACKGROUND_FLOWER_CUBE2_2 = 221; 
	
	//背景画面:Flower立方体2-3
	public const int BACKGROUND_FLOWER_CUBE2_3 = 222; 
	
	//背景画面:Flower立方体3-1
	public const int BACKGROUND_FLOWER_CUBE3_1 = 223; 
	
	//背景画面:Flower立方体3-2
	public const int BACKGROUND_FLOWER_CUBE3_2 = 224;
	
	//背景画面:Flower立方体3-3
	public const int BACKGROUND_FLOWER_CUBE3_3 = 225; 
	
	//背景画面:Flower立方体4-1
	public const int BACKGROUND_FLOWER_CUBE4_1 = 226; 
	
	//背景画面:Flower立方体4-2
	public const int BACKGROUND_FLOWER_CUBE4_2 = 227; 
	
	//背景画面:Flower立方体4-3
	public const int BACKGROUND_FLOWER_CUBE4_3 = 228; 
	
	//背景画面:Flower立方体5-1
	public const int BACKGROUND_FLOWER_CUBE5_1 = 229; 
	
	//背景画面:Flower立方体5-2
	public const int BACKGROUND_FLOWER_CUBE5_2 = 230;  
	
	//背景画面:Flower立方体5-3
	public const int BACKGROUND_FLOWER_CUBE5_3 = 231; 
	
	//背景画面:Flower立方体6-1
	public const int BACKGROUND_FLOWER_CUBE6_1 = 232; 
	
	//背景画面:Flower立方体6-2
	public const int BACKGROUND_FLOWER_CUBE6_2 = 233; 
	
	//背景画面:Flower立方体6-3
	public const int BACKGROUND_FLOWER_CUBE6_3 = 234;
	
  	//背景画面：MUSK
	public const int BACKGROUND_MUSK_1   				= 602;
	/// <summary>
	/// MUSK_1 through D_MUSK use the four consecutive codes 602 to 605. Their mud forms start at
	/// 607, not 606, because 606 lies between the two runs and belongs to BACKGROUND_TARGET_CHAIN.
	/// </summary>
	public const int BACKGROUND_MUSK_2   				= 603;
	/// <summary>
	/// MUSK_3 is the last numbered MUSK form. D_MUSK comes next at 605 instead of a MUSK_4.
	/// </summary>
	public const int BACKGROUND_MUSK_3   				= 604;
	/// <summary>
	/// D_MUSK counts as the fourth member of the MUSK group. Its mud forms follow MUSK_3's in the
	/// same four-step layout, at 619 to 622.
	/// </summary>
	public const int BACKGROUND_D_MUSK   				= 605;
	
	//背景画面:TargetChain
	public const int BACKGROUND_TARGET_CHAIN			= 606;
	
  	//背景画面：MUSK1(Mud1)
  	public const int BACKGROUND_MUSK_1_MUD_1   				= 607;
  	/// <summary>
  	/// Each MUSK form has four mud codes in a row, lowest level first. Across the whole 607–622 run
  	/// the value is 607 + 4 × form index + (mud level − 1), with MUSK_1 = 0, MUSK_2 = 1, MUSK_3 = 2
  	/// and D_MUSK = 3. Example: MUSK_1 with Mud2 is 607 + 0 + 1 = 608.
  	/// </summary>
  	public const int BACKGROUND_MUSK_1_MUD_2   				= 608;
  	/// <summary>
  	/// Mud3 is two above Mud1: 607 + 2 = 609. The rule 607 + 4k + (m − 1) only holds for every
  	/// entry if the run stays unbroken.
  	/// </summary>
  	public const int BACKGROUND_MUSK_1_MUD_3   				= 609;
  	/// <summary>
  	/// Mud4 is the top level, so each MUSK block ends at its Mud1 code plus 3. Here that is 607 + 3
  	/// = 610.
  	/// </summary>
  	public const int BACKGROUND_MUSK_1_MUD_4   				= 610;
	
  	//背景画面：MUSK2(Mud1)
  	public const int BACKGROUND_MUSK_2_MUD_1   				= 611;
  	/// <summary>
  	/// This is the second MUSK block: 607 + 4 × 1 + (2 − 1) = 612. The block spans 611 to 614.
  	/// </summary>
  	public const int BACKGROUND_MUSK_2_MUD_2   				= 612;
  	public const int BACKGROUND_MUSK_2_MUD_3   				= 613;
  	public const int BACKGROUND_MUSK_2_MUD_4   				= 614;
	
  	//背景画面：MUSK3(Mud1)
  	public const int BACKGROUND_MUSK_3_MUD_1   				= 615;
  	/// <summary>
  	/// This is the third MUSK block: 607 + 4 × 2 + (2 − 1) = 616. MUSK_3 with Mud1 is 615.
  	/// </summary>
  	public const int BACKGROUND_MUSK_3_MUD_2   				= 616;
  	public const int BACKGROUND_MUSK_3_MUD_3   				= 617;
  	public const int BACKGROUND_MUSK_3_MUD_4   				= 618;
	
  	//背景画面：D_MUSK(Mud1)
  	public const int BACKGROUND_D_MUSK_MUD_1   				= 619;
  	/// <summary>
  	/// D_MUSK uses form index 3: 607 + 12 + (2 − 1) = 620. Its Mud4 code, 622, closes the MUSK mud
  	/// run.
  	/// </summary>
  	public const int BACKGROUND_D_MUSK_MUD_2   				= 620;
  	public const int BACKGROUND_D_MUSK_MUD_3   				= 621;
  	public const int BACKGROUND_D_MUSK_MUD_4   				= 622;

	//背景画面：FruitEnemy1(Mud1)
	public const int BACKGROUND_FRUIT_ENEMY_1_MUD_1   = 623;
	/// <summary>
	/// FruitEnemy mud codes follow 623 + 4 × (enemy number − 1) + (mud level − 1). Example:
	/// FruitEnemy1 with Mud2 is 623 + 0 + 1 = 624. The bare FRUIT_ENEMY_1 to _3 codes are 24 to 26.
	/// No single offset maps a bare code to its mud form: 24 → 623 differs by 599, but 25 → 627
	/// differs by 602.
	/// </summary>
	public const int BACKGROUND_FRUIT_ENEMY_1_MUD_2   = 624;
	public const int BACKGROUND_FRUIT_ENEMY_1_MUD_3   = 625;
	public const int BACKGROUND_FRUIT_ENEMY_1_MUD_4   = 626;
	
	//背景画面：FruitEnemy2(Mud1)
	public const int BACKGROUND_FRUIT_ENEMY_2_MUD_1   = 627;
	/// <summary>
	/// FruitEnemy2 with Mud2 is 623 + 4 + 1 = 628. This block spans 627 to 630.
	/// </summary>
	public const int BACKGROUND_FRUIT_ENEMY_2_MUD_2   = 628;
	public const int BACKGROUND_FRUIT_ENEMY_2_MUD_3   = 629;
	public const int BACKGROUND_FRUIT_ENEMY_2_MUD_4   = 630;
	
	//背景画面：FruitEnemy3(Mud1)
	public const int BACKGROUND_FRUIT_ENEMY_3_MUD_1   = 631;
	/// <summary>
	/// FruitEnemy3 with Mud2 is 623 + 8 + 1 = 632. The FruitEnemy mud run ends at 634, and the
	/// cloud-chain mud run begins right after it at 635.
	/// </summary>
	public const int BACKGROUND_FRUIT_ENEMY_3_MUD_2   = 632;
	public const int BACKGROUND_FRUIT_ENEMY_3_MUD_3   = 633;
	public const int BACKGROUND_FRUIT_ENEMY_3_MUD_4   = 634;
	
	//背景画面:云朵链条1(Mud1)	
  	public const int BACKGROUND_CLOUD_CHAIN_1_MUD_1  = 635;
  	/// <summary>
  	/// Cloud-chain mud codes follow 635 + 4 × (chain number − 1) + (mud level − 1). Example:
  	/// CLOUD_CHAIN_1 with Mud2 is 635 + 0 + 1 = 636. The bare cloud chains are 90 to 92, and as
  	/// with FruitEnemy no shared offset links bare and mud forms: 90 → 635 differs by 545, 91 → 639
  	/// by 548.
  	/// </summary>
  	public const int BACKGROUND_CLOUD_CHAIN_1_MUD_2  = 636;
  	public const int BACKGROUND_CLOUD_CHAIN_1_MUD_3  = 637;
  	public const int BACKGROUND_CLOUD_CHAIN_1_MUD_4  = 638;
	
	//背景画面:云朵链条2(Mud1)	
  	public const int BACKGROUND_CLOUD_CHAIN_2_MUD_1  = 639;
  	/// <summary>
  	/// CLOUD_CHAIN_2 with Mud2 is 635 + 4 + 1 = 640. This block spans 639 to 642.
  	/// </summary>
  	public const int BACKGROUND_CLOUD_CHAIN_2_MUD_2  = 640;
  	public const int BACKGROUND_CLOUD_CHAIN_2_MUD_3  = 641;
  	public const int BACKGROUND_CLOUD_CHAIN_2_MUD_4  = 642;
	
  	//背景画面:云朵链条3(Mud1)
  	public const int BACKGROUND_CLOUD_CHAIN_3_MUD_1  = 643;
  	/// <summary>
  	/// CLOUD_CHAIN_3 with Mud2 is 635 + 8 + 1 = 644. This block ends at 646, and the key
  	/// cloud-chain mud codes continue at 647.
  	/// </summary>
  	public const int BACKGROUND_CLOUD_CHAIN_3_MUD_2  = 644;
  	public const int BACKGROUND_CLOUD_CHAIN_3_MUD_3  = 645;
  	public const int BACKGROUND_CLOUD_CHAIN_3_MUD_4  = 646;
	
  	//背景画面:Key云朵链条1(Mud1)	
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_1 = 647;
  	/// <summary>
  	/// Key cloud-chain mud codes follow 647 + 4 × (chain number − 1) + (mud level − 1). Example:
  	/// KEY_CLOUD_CHAIN_1 with Mud2 is 647 + 0 + 1 = 648. The bare key cloud chains are 93 to 95.
  	/// </summary>
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_2 = 648;
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_3 = 649;
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_4 = 650;
	
	//背景画面:Key云朵链条2(Mud1)	
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_1 = 651;
  	/// <summary>
  	/// KEY_CLOUD_CHAIN_2 with Mud2 is 647 + 4 + 1 = 652. This block spans 651 to 654.
  	/// </summary>
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_2 = 652;
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_3 = 653;
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_4 = 654;
	
  	//背景画面:Key云朵链条3(Mud1)
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_1 = 655;
  	/// <summary>
  	/// KEY_CLOUD_CHAIN_3 with Mud2 is 647 + 8 + 1 = 656. The last mud block ends at 658, so the
  	/// next free code is 659.
  	/// </summary>
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_2 = 656;
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_3 = 657;
  	public const int BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_4 = 658;
	
	//背景画面:立方体6链条
	public const int BACKGROUND_CUBE6_CHAIN_1  = 659;
	public const int BACKGROUND_CUBE6_CHAIN_2  = 659;
	public const int BACKGROUND_CUBE6_CHAIN_3  = 659;
	public const int BACKGROUND_CUBE6_CHAIN_4  = 659;
	public const int BACKGROUND_CUBE6_CHAIN_5  = 659;
	
	//背景画面:立方体6云朵链条
	public const int BACKGROUND_CUBE6_CLOUD_CHAIN_1  = 660;
	/// <summary>
	/// The cube-6 cloud chain codes run 660 to 662, one per level, each one above the previous.
	/// They start directly after 659.
	/// </summary>
	public const int BACKGROUND_CUBE6_CLOUD_CHAIN_2  = 661;
	public const int BACKGROUND_CUBE6_CLOUD_CHAIN_3  = 662;		
	
	//背景画面:Target_5犬
	public const int BACKGROUND_TARGET_5_POWER = 663;
	
	/** 框体画面 **/
	
	//框体画面: 普通溢砂（1）
	public const int FRAME_SAND_1          = 664;
	
	//框体画面: 普通溢砂（2）
	public const int FRAME_SAND_2          = 665;
	
	//背景画面：FOAMBLOCK_1_1
	public const int BACKGROUND_FOAMBLOCK_1_1 = 666;
	
	//背景画面：FOAMBLOCK_1_2
	public const int BACKGROUND_FOAMBLOCK_1_2 = 667;
	
	//背景画面：FOAMBLOCK_1_3
	public const int BACKGROUND_FOAMBLOCK_1_3 = 668;
	
	//背景画面：FOAMBLOCK_1_4
	public const int BACKGROUND_FOAMBLOCK_1_4 = 669;
	
	//背景画面：FOAMBLOCK_1_5
	public const int BACKGROUND_FOAMBLOCK_1_5 = 670;
	
	//背景画面：FOAMBLOCK_1_6
	public const int BACKGROUND_FOAMBLOCK_1_6 = 671;
	
	//背景画面：FOAMBLOCK_2_1
	public const int BACKGROUND_FOAMBLOCK_2_1 = 672;
	
	//背景画面：FOAMBLOCK_2_2
	public const int BACKGROUND_FOAMBLOCK_2_2 = 673;
	
	//背景画面：FOAMBLOCK_2_3
	public const int BACKGROUND_FOAMBLOCK_2_3 = 674;
	
	//背景画面：FOAMBLOCK_2_4
	public const int BACKGROUND_FOAMBLOCK_2_4 = 675;
	
	//背景画面：FOAMBLOCK_2_5
	public const int BACKGROUND_FOAMBLOCK_2_5 = 676;
	
	//背景画面：FOAMBLOCK_2_6
	public const int BACKGROUND_FOAMBLOCK_2_6 = 677;
	
	//背景画面：FOAMBLOCK_3_1
	public const int BACKGROUND_FOAMBLOCK_3_1 = 678;
	
	//背景画面：FOAMBLOCK_3_2
	public const int BACKGROUND_FOAMBLOCK_3_2 = 679;
	
	//背景画面：FOAMBLOCK_3_3
	public const int BACKGROUND_FOAMBLOCK_3_3 = 680;
	
	//背景画面：FOAMBLOCK_3_4
	public const int BACKGROUND_FOAMBLOCK_3_4 = 681;
	
	//背景画面：FOAMBLOCK_3_5
	public const int BACKGROUND_FOAMBLOCK_3_5 = 682;
	
	//背景画面：FOAMBLOCK_3_6
	public const int BACKGROUND_FOAMBLOCK_3_6 = 683;
	
	//背景画面：FOAMBLOCK_4_1
	public const int BACKGROUND_FOAMBLOCK_4_1 = 684;
	
	//背景画面：FOAMBLOCK_4_2
	public const int BACKGROUND_FOAMBLOCK_4_2 = 685;
	
	//背景画面：FOAMBLOCK_4_3
	public const int BACKGROUND_FOAMBLOCK_4_3 = 686;
	
	//背景画面：FOAMBLOCK_4_4
	public const int BACKGROUND_FOAMBLOCK_4_4 = 687;
	
	//背景画面：FOAMBLOCK_4_5
	public const int BACKGROUND_FOAMBLOCK_4_5 = 688;
	
	//背景画面：FOAMBLOCK_4_6
	public const int BACKGROUND_FOAMBLOCK_4_6 = 689;
	
	//背景画面：FOAMBLOCK_5_1
	public const int BACKGROUND_FOAMBLOCK_5_1 = 690;
	
	//背景画面：FOAMBLOCK_5_2
	public const int BACKGROUND_FOAMBLOCK_5_2 = 691;
	
	//背景画面：FOAMBLOCK_5_3
	public const int BACKGROUND_FOAMBLOCK_5_3 = 692;
	
	//背景画面：FOAMBLOCK_5_4
	public const int BACKGROUND_FOAMBLOCK_5_4 = 693;
	
	//背景画面：FOAMBLOCK_5_5
	public const int BACKGROUND_FOAMBLOCK_5_5 = 694;
	
	//背景画面：FOAMBLOCK_5_6
	public const int BACKGROUND_FOAMBLOCK_5_6 = 695;
	
	//背景画面：FOAMBLOCK_6_1
	public const int BACKGROUND_FOAMBLOCK_6_1 = 696;
	
	//背景画面：FOAMBLOCK_6_2
	public const int BACKGROUND_FOAMBLOCK_6_2 = 697;
	
	//背景画面：FOAMBLOCK_6_3
	public const int BACKGROUND_FOAMBLOCK_6_3 = 698;
	
	//背景画面：FOAMBLOCK_6_4
	public const int BACKGROUND_FOAMBLOCK_6_4 = 699;
	
	//背景画面：FOAMBLOCK_6_5
	public const int BACKGROUND_FOAMBLOCK_6_5 = 700;
	
	//背景画面：FOAMBLOCK_6_6
	public const int BACKGROUND_FOAMBLOCK_6_6 = 701;
	
	//背景画面：FOAMBLOCK_FIX_1
	public const int BACKGROUND_FOAMBLOCK_FIX_1 = 702;
	
	//背景画面：FOAMBLOCK_FIX_2
	public const int BACKGROUND_FOAMBLOCK_FIX_2 = 703;
	
	//背景画面：FOAMBLOCK_FIX_3
	public const int BACKGROUND_FOAMBLOCK_FIX_3 = 704;
	
	//背景画面：FOAMBLOCK_FIX_4
	public const int BACKGROUND_FOAMBLOCK_FIX_4 = 705;
	
	//背景画面：FOAMBLOCK_FIX_5
	public const int BACKGROUND_FOAMBLOCK_FIX_5 = 706;
	
	//背景画面：FOAMBLOCK_FIX_6
	public const int BACKGROUND_FOAMBLOCK_FIX_6 = 707;
	
	//背景画面：FOAMBLOCK_FIX2_1
	public const int BACKGROUND_FOAMBLOCK_FIX2_1 = 708;
	
	//背景画面：FOAMBLOCK_FIX2_2
	public const int BACKGROUND_FOAMBLOCK_FIX2_2 = 709;
	
	//背景画面：FOAMBLOCK_FIX2_3
	public const int BACKGROUND_FOAMBLOCK_FIX2_3 = 710;
	
	//背景画面：FOAMBLOCK_FIX2_4
	public const int BACKGROUND_FOAMBLOCK_FIX2_4 = 711;
	
	//背景画面：FOAMBLOCK_FIX2_5
	public const int BACKGROUND_FOAMBLOCK_FIX2_5 = 712;
	
	//背景画面：FOAMBLOCK_FIX2_6
	public const int BACKGROUND_FOAMBLOCK_FIX2_6 = 713;
	
	//背景画面：洗衣机
	public const int BACKGROUND_WASHER = 714;
	
	//背景画面：SOAP
	public const int BACKGROUND_SOAP = 715;
	
	//背景画面：CANDY
	public const int BACKGROUND_CANDY = 716;
	
	//背景画面：CANDY_BOX_1
	public const int BACKGROUND_CANDY_BOX_1 = 717;
	
	//背景画面：CANDY_BOX_2
	public const int BACKGROUND_CANDY_BOX_2 = 718;
	
	//背景画面：CANDY_BOX_3
	public const int BACKGROUND_CANDY_BOX_3 = 719;
	
	//背景画面：CANDY_BOX_4
	public const int BACKGROUND_CANDY_BOX_4 = 720;
	
	//背景画面：CANDY_POT_1_1
	public const int BACKGROUND_CANDY_POT_1_1 = 721;
	
	//背景画面：CANDY_POT_1_2
	public const int BACKGROUND_CANDY_POT_1_2 = 722;
	
	//背景画面：CANDY_POT_1_3
	public const int BACKGROUND_CANDY_POT_1_3 = 723;
	
	//背景画面：CANDY_POT_1_4
	public const int BACKGROUND_CANDY_POT_1_4 = 724;
	
	//背景画面：CANDY_POT_2_1
	public const int BACKGROUND_CANDY_POT_2_1 = 725;
	
	//背景画面：CANDY_POT_2_2
	public const int BACKGROUND_CANDY_POT_2_2 = 726;
	
	//背景画面：CANDY_POT_2_3
	public const int BACKGROUND_CANDY_POT_2_3 = 727;
	
	//背景画面：CANDY_POT_2_4
	public const int BACKGROUND_CANDY_POT_2_4 = 728;
	
	//背景画面：CANDY_POT_3_1
	public const int BACKGROUND_CANDY_POT_3_1 = 729;
	
	//背景画面：CANDY_POT_3_2
	public const int BACKGROUND_CANDY_POT_3_2 = 730;
	
	//背景画面：CANDY_POT_3_3
	public const int BACKGROUND_CANDY_POT_3_3 = 731;
	
	//背景画面：CANDY_POT_3_4
	public const int BACKGROUND_CANDY_POT_3_4 = 732;
	
	//背景画面：CANDY_POT_4_1
	public const int BACKGROUND_CANDY_POT_4_1 = 733;
	
	//背景画面：CANDY_POT_4_2
	public const int BACKGROUND_CANDY_POT_4_2 = 734;
	
	//背景画面：CANDY_POT_4_3
	public const int BACKGROUND_CANDY_POT_4_3 = 735;
	
	//背景画面：CANDY_POT_4_4
	public const int BACKGROUND_CANDY_POT_4_4 = 736;
	
	//背景画面：CANDY_POT_5_1
	public const int BACKGROUND_CANDY_POT_5_1 = 737;
	
	//背景画面：CANDY_POT_5_2
	public const int BACKGROUND_CANDY_POT_5_2 = 738;
	
	//背景画面：CANDY_POT_5_3
	public const int BACKGROUND_CANDY_POT_5_3 = 739;
	
	//背景画面：CANDY_POT_5_4
	public const int BACKGROUND_CANDY_POT_5_4 = 740;
	
	//背景画面：CANDY_POT_6_1
	public const int BACKGROUND_CANDY_POT_6_1 = 741;
	
	//背景画面：CANDY_POT_6_2
	public const int BACKGROUND_CANDY_POT_6_2 = 742;
	
	//背景画面：CANDY_POT_6_3
	public const int BACKGROUND_CANDY_POT_6_3 = 743;
	
	//背景画面：CANDY_POT_6_4
	public const int BACKGROUND_CANDY_POT_6_4 = 744;
	
	//背景画面：BALL
	public const int BACKGROUND_BALL = 745;
	
	//背景画面：BALL_SPOT
	public const int BACKGROUND_BALL_SPOT = 746;
	
	//背景画面：PIGGY_1
	public const int BACKGROUND_PIGGY_1 = 747;
	
	//背景画面：PIGGY_2
	public const int BACKGROUND_PIGGY_2 = 748;
	
	/// <summary>
	/// PIGGY_1 to PIGGY_3 are 747 to 749, so PIGGY_n = 746 + n. For example, PIGGY_3 = 746 + 3 =
	/// 749.
	/// </summary>
	public const int BACKGROUND_PIGGY_3 = 749;
	
	/// <summary>
	/// UFO has two forms, 750 and 751. They take the codes right after PIGGY_3.
	/// </summary>
	public const int BACKGROUND_UFO_1 = 750;
	
	public const int BACKGROUND_UFO_2 = 751;
	
	/// <summary>
	/// HAT without a number is 752. The numbered forms follow it, so HAT_n = 752 + n; for example,
	/// HAT_4 = 756. HAT_Normal is not part of this run and sits apart at 788.
	/// </summary>
	public const int BACKGROUND_HAT = 752;
	
	public const int BACKGROUND_HAT_1 = 753;
	
	public const int BACKGROUND_HAT_2 = 754;
	
	public const int BACKGROUND_HAT_3 = 755;
	
	public const int BACKGROUND_HAT_4 = 756;
	
	public const int BACKGROUND_HAT_5 = 757;
	
	public const int BACKGROUND_HAT_6 = 758;
	
	/// <summary>
	/// WINDMILL is 759 and WINDMILL_5 is 790. The 5 in the second name is not an offset from 759.
	/// </summary>
	public const int BACKGROUND_WINDMILL = 759;
	
	/// <summary>
	/// EGGY_n = 759 + n for n from 1 to 4; for example, EGGY_3 = 762. EGGY_POT takes the next code
	/// after EGGY_4, which is 764.
	/// </summary>
	public const int BACKGROUND_EGGY_1 = 760;
	
	public const int BACKGROUND_EGGY_2 = 761;
	
	public const int BACKGROUND_EGGY_3 = 762;
	
	public const int BACKGROUND_EGGY_4 = 763;
	
	public const int BACKGROUND_EGGY_POT = 764;
	
	/// <summary>
	/// BOWLING, PAN and BEAR each take four codes: a base code plus TOP, RIGHT and TOPRIGHT forms.
	/// The order of the values inside each group of four differs between these families. Read each
	/// number as written rather than assuming a fixed offset from the base.
	/// </summary>
	public const int BACKGROUND_BOWLING = 765;
	
	/// <summary>
	/// Here TOP is 767 and RIGHT is 766, the reverse of the order they are declared in. So for
	/// BOWLING, RIGHT is base + 1, TOP is base + 2 and TOPRIGHT is base + 3 (765 + 3 = 768).
	/// </summary>
	public const int BACKGROUND_BOWLING_TOP = 767;
	
	/// <summary>
	/// 766 is the lower of the two side forms, even though it is declared after TOP.
	/// </summary>
	public const int BACKGROUND_BOWLING_RIGHT = 766;
	
	public const int BACKGROUND_BOWLING_TOPRIGHT = 768;
	
	/// <summary>
	/// PAN uses a different order again: TOP is base + 1 (770), TOPRIGHT is base + 2 (771) and
	/// RIGHT is base + 3 (772).
	/// </summary>
	public const int BACKGROUND_PAN = 769;
	
	public const int BACKGROUND_PAN_TOP = 770;
	
	public const int BACKGROUND_PAN_RIGHT = 772;
	
	public const int BACKGROUND_PAN_TOPRIGHT = 771;
	
	/// <summary>
	/// BEAR follows the BOWLING order, not PAN's: RIGHT is 774 = base + 1, TOP is 775 = base + 2,
	/// and TOPRIGHT is 776 = base + 3.
	/// </summary>
	public const int BACKGROUND_BEAR = 773;
	
	public const int BACKGROUND_BEAR_TOP = 775;
	
	public const int BACKGROUND_BEAR_RIGHT = 774;
	
	public const int BACKGROUND_BEAR_TOPRIGHT = 776;
	
	/// <summary>
	/// The suffixes 20, 30 and 40 belong to the names only. The codes themselves are 777, 778 and
	/// 779, each one apart, so BEAR_30 holds 778, not 30.
	/// </summary>
	public const int BACKGROUND_BEAR_20 = 777;
	
	public const int BACKGROUND_BEAR_30 = 778;
	
	public const int BACKGROUND_BEAR_40 = 779;
	
	//背景画面：FOAMBLOCK_Normal_1
	public const int BACKGROUND_FOAMBLOCK_Normal_1 = 780;
	
	//背景画面：FOAMBLOCK_Normal_2
	public const int BACKGROUND_FOAMBLOCK_Normal_2 = 781;
	
	//背景画面：FOAMBLOCK_Normal_3
	public const int BACKGROUND_FOAMBLOCK_Normal_3 = 782;
	
	//背景画面：FOAMBLOCK_Normal_4
	public const int BACKGROUND_FOAMBLOCK_Normal_4 = 783;
	
	//背景画面：FOAMBLOCK_Normal_5
	public const int BACKGROUND_FOAMBLOCK_Normal_5 = 784;
	
	//背景画面：FOAMBLOCK_Normal_6
	public const int BACKGROUND_FOAMBLOCK_Normal_6 = 785;
	
	//背景画面：TARGET_BOMB5
	public const int BACKGROUND_TARGET_BOMB5 = 786;
	
	//背景画面：SPREAD_ICE
	public const int BACKGROUND_SPREAD_ICE = 787;
	
	/// <summary>
	/// HAT_Normal is 788, outside the 752–758 HAT run. A range check over 752 to 758 would not
	/// include it.
	/// </summary>
	public const int BACKGROUND_HAT_Normal = 788;
	
	/// <summary>
	/// PAO_TARGET is a background code at 789. The turret values in the Pao grid are FRAME_PAO_1 to
	/// FRAME_PAO_4 (18 to 21), which is a separate numbering.
	/// </summary>
	public const int BACKGROUND_PAO_TARGET = 789;
	
	/// <summary>
	/// WINDMILL_5 is 790 and is not adjacent to WINDMILL at 759. It takes the next free code after
	/// PAO_TARGET.
	/// </summary>
	public const int BACKGROUND_WINDMILL_5	= 790;
	
	/// <summary>
	/// PAN_5 is the highest background code here, at 791. FRAME_VOLUTION_MAGIC uses 10000, far
	/// above the whole background range.
	/// </summary>
	public const int BACKGROUND_PAN_5		= 791;
	
	/** 箭头画面 **/
	
	//框体画面: 空白
	public const int FRAME_NONE		= 00;
	
	//框体画面: 箭头（←）
	public const int FRAME_ARROW_LEFT	= 01;
	
	//框体画面: 箭头（→）
	public const int FRAME_ARROW_RIGHT	= 02;
	
	//框体画面: 箭头（↑）
	public const int FRAME_ARROW_UP	= 03;
	
	//框体画面: 箭头（↓）
	public const int FRAME_ARROW_DOWN	= 04;
	
	/** 边框画面 **/
	 //框体画面：边框（1/2面）
 	public const int FRAME_BORDER_1 				= 01;
	
	 //框体画面：边框（2/2面）
 	public const int FRAME_BORDER_2 				= 02;

	 //框体画面：边框（1/4面）
 	public const int FRAME_BORDER_3 				= 03;
	
	 //框体画面：边框（2/4面）
 	public const int FRAME_BORDER_4 				= 04;
	
	 //框体画面：边框(固定不动)
 	public const int FRAME_BORDER_FIX 				= 05;
	
	/** 颜色云彩画面 **/	
	public const int FRAME_VOLUTION_IN 				= 14;
	
	/// <summary>
	/// The volution and colour codes (14 to 16) reuse numbers that are also background codes; for
	/// example, 15 is also BACKGROUND_BLANK_NO_CUBE_MUD_2. A value therefore only has a meaning
	/// together with the grid it is stored in.
	/// </summary>
	public const int FRAME_VOLUTION_OUT 			= 15;
	
	/// <summary>
	/// 16 is also BACKGROUND_BLANK_NO_CUBE_MUD_3. Which of the two meanings applies depends on the
	/// grid that holds the value.
	/// </summary>
	public const int FRAME_COLOR					= 16;
		
	/** 炮台（手指摸能到的） **/
	
	public const int FRAME_PAO_1 = 18;
	/// <summary>
	/// Turret levels are one apart, so FRAME_PAO_1 + 3 = FRAME_PAO_4 (18 + 3 = 21). The numbers 18
	/// to 21 are also BACKGROUND_MUD_1 to BACKGROUND_MUD_4, another overlap that only the grid
	/// tells apart.
	/// </summary>
	public const int FRAME_PAO_2 = 19;
	public const int FRAME_PAO_3 = 20;
	public const int FRAME_PAO_4 = 21;
	
	//特殊符号：将其他旋涡替换成指定时间内会抹杀的旋涡
	public const int FRAME_VOLUTION_MAGIC			= 10000;
	
	/** 默认箭头入砂格式地图 **/
	public	int[,]	stageDefaultArrowData;
	
	/** 默认箭头边框格式地图 **/
	public	int[,]	stageDefaultBorderData;
	
	/** 默认颜色云彩出砂格式地图 **/
	public	int[,]	stageDefaultColorMuskData;

	/** 默认旋涡格式地图 **/
	public	int[,]	stageDefaultVolutionData;
	
	/** 默认多层地图格式地图 **/
	public	int[,]	stageDefaultSandData;
	
	/** 默认干草格式地图 **/
	public	int[,]	stageDefaultMudData;
	
	/** 默认炮台格式地图 **/
	public	int[,]	stageDefaultPaoData;
	
	/** 默认链条格式地图 **/
	public	int[,]	stageDefaultChainData;
	
	/* Stage 760 */
	public	int[,]	stage760Data;
	/* Stage 759 */
	public	int[,]	stage759Data;
	/* Stage 758 */
	public	int[,]	stage758Data;
	/* Stage 757 */
	public	int[,]	stage757Data;
	/* Stage 756 */
	public	int[,]	stage756Data;
	/* Stage 755 */
	public	int[,]	stage755Data;
	/* Stage 754 */
	public	int[,]	stage754Data;
	/* Stage 753 */
	public	int[,]	stage753Data;
	/* Stage 752 */
	public	int[,]	stage752Data;
	/* Stage 751 */
	public	int[,]	stage751Data;
	/* Stage 750 */
	public	int[,]	stage750Data;
	/* Stage 749 */
	public	int[,]	stage749Data;
	/* Stage 748 */
	public	int[,]	stage748Data;
	/* Stage 747 */
	public	int[,]	stage747Data;
	/* Stage 746 */
	public	int[,]	stage746Data;
	/* Stage 745 */
	public	int[,]	stage745Data;
	/* Stage 744 */
	public	int[,]	stage744Data;
	/* Stage 743 */
	public	int[,]	stage743Data;
	/* Stage 742 */
	public	int[,]	stage742Data;
	/* Stage 741 */
	public	int[,]	stage741Data;
	/* Stage 740 */
	public	int[,]	stage740Data;
	/* Stage 739 */
	public	int[,]	stage739Data;
	/* Stage 738 */
	public	int[,]	stage738Data;
	/* Stage 737 */
	public	int[,]	stage737Data;
	/* Stage 736 */
	public	int[,]	stage736Data;
	/* Stage 735 */
	public	int[,]	stage735Data;
	/* Stage 734 */
	public	int[,]	stage734Data;
	/* Stage 733 */
	public	int[,]	stage733Data;
	/* Stage 732 */
	public	int[,]	stage732Data;
	/* Stage 731 */
	public	int[,]	stage731Data;
	/* Stage 730 */
	public	int[,]	stage730Data;
	/* Stage 729 */
	public	int[,]	stage729Data;
	/* Stage 728 */
	public	int[,]	stage728Data;
	/* Stage 727 */
	public	int[,]	stage727Data;
	/* Stage 726 */
	public	int[,]	stage726Data;
	/* Stage 725 */
	public	int[,]	stage725Data;
	/* Stage 724 */
	public	int[,]	stage724Data;
	/* Stage 723 */
	public	int[,]	stage723Data;
	/* Stage 722 */
	public	int[,]	stage722Data;
	/* Stage 721 */
	public	int[,]	stage721Data;
	/* Stage 720 */
	public	int[,]	stage720Data;
	/* Stage 719 */
	public	int[,]	stage719Data;
	/* Stage 718 */
	public	int[,]	stage718Data;
	/* Stage 717 */
	public	int[,]	stage717Data;
	/* Stage 716 */
	public	int[,]	stage716Data;
	/* Stage 715 */
	public	int[,]	stage715Data;
	/* Stage 714 */
	public	int[,]	stage714Data;
	/* Stage 713 */
	public	int[,]	stage713Data;
	/* Stage 712 */
	public	int[,]	stage712Data;
	/* Stage 711 */
	public	int[,]	stage711Data;
	/* Stage 710 */
	public	int[,]	stage710Data;
	/* Stage 709 */
	public	int[,]	stage709Data;
	/* Stage 708 */
	public	int[,]	stage708Data;
	/* Stage 707 */
	public	int[,]	stage707Data;
	/* Stage 706 */
	public	int[,]	stage706Data;
	/* Stage 705 */
	public	int[,]	stage705Data;
	/* Stage 704 */
	public	int[,]	stage704Data;
	/* Stage 703 */
	public	int[,]	stage703Data;
	/* Stage 702 */
	public	int[,]	stage702Data;
	/* Stage 701 */
	public	int[,]	stage701Data;
	/* Stage 700 */
	public	int[,]	stage700Data;
	/* Stage 699 */
	public	int[,]	stage699Data;
	/* Stage 698 */
	public	int[,]	stage698Data;
	/* Stage 697 */
	public	int[,]	stage697Data;
	/* Stage 696 */
	public	int[,]	stage696Data;
	/* Stage 695 */
	public	int[,]	stage695Data;
	/* Stage 694 */
	public	int[,]	stage694Data;
	/* Stage 693 */
	public	int[,]	stage693Data;
	/* Stage 692 */
	public	int[,]	stage692Data;
	/* Stage 691 */
	public	int[,]	stage691Data;
	/* Stage 690 */
	public	int[,]	stage690Data;
	/* Stage 689 */
	public	int[,]	stage689Data;
	/* Stage 688 */
	public	int[,]	stage688Data;
	/* Stage 687 */
	public	int[,]	stage687Data;
	/* Stage 686 */
	public	int[,]	stage686Data;
	/* Stage 685 */
	public	int[,]	stage685Data;
	/* Stage 684 */
	public	int[,]	stage684Data;
	/* Stage 683 */
	public	int[,]	stage683Data;
	/* Stage 682 */
	public	int[,]	stage682Data;
	/* Stage 681 */
	public	int[,]	stage681Data;
	/* Stage 680 */
	public	int[,]	stage680Data;
	/* Stage 679 */
	public	int[,]	stage679Data;
	/* Stage 678 */
	public	int[,]	stage678Data;
	/* Stage 677 */
	public	int[,]	stage677Data;
	/* Stage 676 */
	public	int[,]	stage676Data;
	/* Stage 675 */
	public	int[,]	stage675Data;
	/* Stage 674 */
	public	int[,]	stage674Data;
	/* Stage 673 */
	public	int[,]	stage673Data;
	/* Stage 672 */
	public	int[,]	stage672Data;
	/* Stage 671 */
	public	int[,]	stage671Data;
	/* Stage 670 */
	public	int[,]	stage670Data;
	/* Stage 669 */
	public	int[,]	stage669Data;
	/* Stage 668 */
	public	int[,]	stage668Data;
	/* Stage 667 */
	public	int[,]	stage667Data;
	/* Stage 666 */
	public	int[,]	stage666Data;
	/* Stage 665 */
	public	int[,]	stage665Data;
	/* Stage 664 */
	public	int[,]	stage664Data;
	/* Stage 663 */
	public	int[,]	stage663Data;
	/* Stage 662 */
	public	int[,]	stage662Data;
	/* Stage 661 */
	public	int[,]	stage661Data;
	/* Stage 660 */
	public	int[,]	stage660Data;
	/* Stage 659 */
	public	int[,]	stage659Data;
	/* Stage 658 */
	public	int[,]	stage658Data;
	/* Stage 657 */
	public	int[,]	stage657Data;
	/* Stage 656 */
	public	int[,]	stage656Data;
	/* Stage 655 */
	public	int[,]	stage655Data;
	/* Stage 654 */
	public	int[,]	stage654Data;
	/* Stage 653 */
	public	int[,]	stage653Data;
	/* Stage 652 */
	public	int[,]	stage652Data;
	/* Stage 651 */
	public	int[,]	stage651Data;
	/* Stage 650 */
	public	int[,]	stage650Data;
	/* Stage 649 */
	public	int[,]	stage649Data;
	/* Stage 648 */
	public	int[,]	stage648Data;
	/* Stage 647 */
	public	int[,]	stage647Data;
	/* Stage 646 */
	public	int[,]	stage646Data;
	/* Stage 645 */
	public	int[,]	stage645Data;
	/* Stage 644 */
	public	int[,]	stage644Data;
	/* Stage 643 */
	public	int[,]	stage643Data;
	/* Stage 642 */
	public	int[,]	stage642Data;
	/* Stage 641 */
	public	int[,]	stage641Data;
	/* Stage 640 */
	public	int[,]	stage640Data;
	/* Stage 639 */
	public	int[,]	stage639Data;
	/* Stage 638 */
	public	int[,]	stage638Data;
	/* Stage 637 */
	public	int[,]	stage637Data;
	/* Stage 636 */
	public	int[,]	stage636Data;
	/* Stage 635 */
	public	int[,]	stage635Data;
	/* Stage 634 */
	public	int[,]	stage634Data;
	/* Stage 633 */
	public	int[,]	stage633Data;
	/* Stage 632 */
	public	int[,]	stage632Data;
	/* Stage 631 */
	public	int[,]	stage631Data;
	/* Stage 630 */
	public	int[,]	stage630Data;
	/* Stage 629 */
	public	int[,]	stage629Data;
	/* Stage 628 */
	public	int[,]	stage628Data;
	/* Stage 627 */
	public	int[,]	stage627Data;
	/* Stage 626 */
	public	int[,]	stage626Data;
	/* Stage 625 */
	public	int[,]	stage625Data;
	/* Stage 624 */
	public	int[,]	stage624Data;
	/* Stage 623 */
	public	int[,]	stage623Data;
	/* Stage 622 */
	public	int[,]	stage622Data;
	/* Stage 621 */
	public	int[,]	stage621Data;
	/* Stage 620 */
	public	int[,]	stage620Data;
	/* Stage 619 */
	public	int[,]	stage619Data;
	/* Stage 618 */
	public	int[,]	stage618Data;
	/* Stage 617 */
	public	int[,]	stage617Data;
	/* Stage 616 */
	public	int[,]	stage616Data;
	/* Stage 615 */
	public	int[,]	stage615Data;
	/* Stage 614 */
	public	int[,]	stage614Data;
	/* Stage 613 */
	public	int[,]	stage613Data;
	/* Stage 612 */
	public	int[,]	stage612Data;
	/* Stage 611 */
	public	int[,]	stage611Data;
	/* Stage 610 */
	public	int[,]	stage610Data;
	/* Stage 609 */
	public	int[,]	stage609Data;
	/* Stage 608 */
	public	int[,]	stage608Data;
	/* Stage 607 */
	public	int[,]	stage607Data;
	/* Stage 606 */
	public	int[,]	stage606Data;
	/* Stage 605 */
	public	int[,]	stage605Data;
	/* Stage 604 */
	public	int[,]	stage604Data;
	/* Stage 603 */
	public	int[,]	stage603Data;
	/* Stage 602 */
	public	int[,]	stage602Data;
	/* Stage 601 */
	public	int[,]	stage601Data;
	/* Stage 600 */
	public	int[,]	stage600Data;
	/* Stage 599 */
	public	int[,]	stage599Data;
	/* Stage 598 */
	public	int[,]	stage598Data;
	/* Stage 597 */
	public	int[,]	stage597Data;
	/* Stage 596 */
	public	int[,]	stage596Data;
	/* Stage 595 */
	public	int[,]	stage595Data;
	/* Stage 594 */
	public	int[,]	stage594Data;
	/* Stage 593 */
	public	int[,]	stage593Data;
	/* Stage 592 */
	public	int[,]	stage592Data;
	/* Stage 591 */
	public	int[,]	stage591Data;
	/* Stage 590 */
	public	int[,]	stage590Data;
	/* Stage 589 */
	public	int[,]	stage589Data;
	/* Stage 588 */
	public	int[,]	stage588Data;
	/* Stage 587 */
	public	int[,]	stage587Data;
	/* Stage 586 */
	public	int[,]	stage586Data;
	/* Stage 585 */
	public	int[,]	stage585Data;
	/* Stage 584 */
	public	int[,]	stage584Data;
	/* Stage 583 */
	public	int[,]	stage583Data;
	/* Stage 582 */
	public	int[,]	stage582Data;
	/* Stage 581 */
	public	int[,]	stage581Data;
	/* Stage 580 */
	public	int[,]	stage580Data;
	/* Stage 579 */
	public	int[,]	stage579Data;
	/* Stage 578 */
	public	int[,]	stage578Data;
	/* Stage 577 */
	public	int[,]	stage577Data;
	/* Stage 576 */
	public	int[,]	stage576Data;
	/* Stage 575 */
	public	int[,]	stage575Data;
	/* Stage 574 */
	public	int[,]	stage574Data;
	/* Stage 573 */
	public	int[,]	stage573Data;
	/* Stage 572 */
	public	int[,]	stage572Data;
	/* Stage 571 */
	public	int[,]	stage571Data;
	/* Stage 570 */
	public	int[,]	stage570Data;
	/* Stage 569 */
	public	int[,]	stage569Data;
	/* Stage 568 */
	public	int[,]	stage568Data;
	/* Stage 567 */
	public	int[,]	stage567Data;
	/* Stage 566 */
	public	int[,]	stage566Data;
	/* Stage 565 */
	public	int[,]	stage565Data;
	/* Stage 564 */
	public	int[,]	stage564Data;
	/* Stage 563 */
	public	int[,]	stage563Data;
	/* Stage 562 */
	public	int[,]	stage562Data;
	/* Stage 561 */
	public	int[,]	stage561Data;
	/* Stage 560 */
	public	int[,]	stage560Data;
	/* Stage 559 */
	public	int[,]	stage559Data;
	/* Stage 558 */
	public	int[,]	stage558Data;
	/* Stage 557 */
	public	int[,]	stage557Data;
	/* Stage 556 */
	public	int[,]	stage556Data;
	/* Stage 555 */
	public	int[,]	stage555Data;
	/* Stage 554 */
	public	int[,]	stage554Data;
	/* Stage 553 */
	public	int[,]	stage553Data;
	/* Stage 552 */
	public	int[,]	stage552Data;
	/* Stage 551 */
	public	int[,]	stage551Data;
	/* Stage 550 */
	public	int[,]	stage550Data;
	/* Stage 549 */
	public	int[,]	stage549Data;
	/* Stage 548 */
	public	int[,]	stage548Data;
	/* Stage 547 */
	public	int[,]	stage547Data;
	/* Stage 546 */
	public	int[,]	stage546Data;
	/* Stage 545 */
	public	int[,]	stage545Data;
	/* Stage 544 */
	public	int[,]	stage544Data;
	/* Stage 543 */
	public	int[,]	stage543Data;
	/* Stage 542 */
	public	int[,]	stage542Data;
	/* Stage 541 */
	public	int[,]	stage541Data;
	/* Stage 540 */
	public	int[,]	stage540Data;
	/* Stage 539 */
	public	int[,]	stage539Data;
	/* Stage 538 */
	public	int[,]	stage538Data;
	/* Stage 537 */
	public	int[,]	stage537Data;
	/* Stage 536 */
	public	int[,]	stage536Data;
	/* Stage 535 */
	public	int[,]	stage535Data;
	/* Stage 534 */
	public	int[,]	stage534Data;
	/* Stage 533 */
	public	int[,]	stage533Data;
	/* Stage 532 */
	public	int[,]	stage532Data;
	/* Stage 531 */
	public	int[,]	stage531Data;
	/* Stage 530 */
	public	int[,]	stage530Data;
	/* Stage 529 */
	public	int[,]	stage529Data;
	/* Stage 528 */
	public	int[,]	stage528Data;
	/* Stage 527 */
	public	int[,]	stage527Data;
	/* Stage 526 */
	public	int[,]	stage526Data;
	/* Stage 525 */
	public	int[,]	stage525Data;
	/* Stage 524 */
	public	int[,]	stage524Data;
	/* Stage 523 */
	public	int[,]	stage523Data;
	/* Stage 522 */
	public	int[,]	stage522Data;
	/* Stage 521 */
	public	int[,]	stage521Data;
	/* Stage 520 */
	public	int[,]	stage520Data;
	/* Stage 519 */
	public	int[,]	stage519Data;
	/* Stage 518 */
	public	int[,]	stage518Data;
	/* Stage 517 */
	public	int[,]	stage517Data;
	/* Stage 516 */
	public	int[,]	stage516Data;
	/* Stage 515 */
	public	int[,]	stage515Data;
	/* Stage 514 */
	public	int[,]	stage514Data;
	/* Stage 513 */
	public	int[,]	stage513Data;
	/* Stage 512 */
	public	int[,]	stage512Data;
	/* Stage 511 */
	public	int[,]	stage511Data;
	/* Stage 510 */
	public	int[,]	stage510Data;
	/* Stage 509 */
	public	int[,]	stage509Data;
	/* Stage 508 */
	public	int[,]	stage508Data;
	/* Stage 507 */
	public	int[,]	stage507Data;
	/* Stage 506 */
	public	int[,]	stage506Data;
	/* Stage 505 */
	public	int[,]	stage505Data;
	/* Stage 504 */
	public	int[,]	stage504Data;
	/* Stage 503 */
	public	int[,]	stage503Data;
	/* Stage 502 */
	public	int[,]	stage502Data;
	/* Stage 501 */
	public	int[,]	stage501Data;
	/* Stage 500 */
	public	int[,]	stage500Data;
	/* Stage 499 */
	public	int[,]	stage499Data;
	/* Stage 498 */
	public	int[,]	stage498Data;
	/* Stage 497 */
	public	int[,]	stage497Data;
	/* Stage 496 */
	public	int[,]	stage496Data;
	/* Stage 495 */
	public	int[,]	stage495Data;
	/* Stage 494 */
	public	int[,]	stage494Data;
	/* Stage 493 */
	public	int[,]	stage493Data;
	/* Stage 492 */
	public	int[,]	stage492Data;
	/* Stage 491 */
	public	int[,]	stage491Data;
	/* Stage 490 */
	public	int[,]	stage490Data;
	/* Stage 489 */
	public	int[,]	stage489Data;
	/* Stage 488 */
	public	int[,]	stage488Data;
	/* Stage 487 */
	public	int[,]	stage487Data;
	/* Stage 486 */
	public	int[,]	stage486Data;
	/* Stage 485 */
	public	int[,]	stage485Data;
	/* Stage 484 */
	public	int[,]	stage484Data;
	/* Stage 483 */
	public	int[,]	stage483Data;
	/* Stage 482 */
	public	int[,]	stage482Data;
	/* Stage 481 */
	public	int[,]	stage481Data;
	/* Stage 480 */
	public	int[,]	stage480Data;
	/* Stage 479 */
	public	int[,]	stage479Data;
	/* Stage 478 */
	public	int[,]	stage478Data;
	/* Stage 477 */
	public	int[,]	stage477Data;
	/* Stage 476 */
	public	int[,]	stage476Data;
	/* Stage 475 */
	public	int[,]	stage475Data;
	/* Stage 474 */
	public	int[,]	stage474Data;
	/* Stage 473 */
	public	int[,]	stage473Data;
	/* Stage 472 */
	public	int[,]	stage472Data;
	/* Stage 471 */
	public	int[,]	stage471Data;
	/* Stage 470 */
	public	int[,]	stage470Data;
	/* Stage 469 */
	public	int[,]	stage469Data;
	/* Stage 468 */
	public	int[,]	stage468Data;
	/* Stage 467 */
	public	int[,]	stage467Data;
	/* Stage 466 */
	public	int[,]	stage466Data;
	/* Stage 465 */
	public	int[,]	stage465Data;
	/* Stage 464 */
	public	int[,]	stage464Data;
	/* Stage 463 */
	public	int[,]	stage463Data;
	/* Stage 462 */
	public	int[,]	stage462Data;
	/* Stage 461 */
	public	int[,]	stage461Data;
	/* Stage 460 */
	public	int[,]	stage460Data;
	/* Stage 459 */
	public	int[,]	stage459Data;
	/* Stage 458 */
	public	int[,]	stage458Data;
	/* Stage 457 */
	public	int[,]	stage457Data;
	/* Stage 456 */
	public	int[,]	stage456Data;
	/* Stage 455 */
	public	int[,]	stage455Data;
	/* Stage 454 */
	public	int[,]	stage454Data;
	/* Stage 453 */
	public	int[,]	stage453Data;
	/* Stage 452 */
	public	int[,]	stage452Data;
	/* Stage 451 */
	public	int[,]	stage451Data;
	/* Stage 450 */
	public	int[,]	stage450Data;
	/* Stage 449 */
	public	int[,]	stage449Data;
	/* Stage 448 */
	public	int[,]	stage448Data;
	/* Stage 447 */
	public	int[,]	stage447Data;
	/* Stage 446 */
	public	int[,]	stage446Data;
	/* Stage 445 */
	public	int[,]	stage445Data;
	/* Stage 444 */
	public	int[,]	stage444Data;
	/* Stage 443 */
	public	int[,]	stage443Data;
	/* Stage 442 */
	public	int[,]	stage442Data;
	/* Stage 441 */
	public	int[,]	stage441Data;
	/* Stage 440 */
	public	int[,]	stage440Data;
	/* Stage 439 */
	public	int[,]	stage439Data;
	/* Stage 438 */
	public	int[,]	stage438Data;
	/* Stage 437 */
	public	int[,]	stage437Data;
	/* Stage 436 */
	public	int[,]	stage436Data;
	/* Stage 435 */
	public	int[,]	stage435Data;
	/* Stage 434 */
	public	int[,]	stage434Data;
	/* Stage 433 */
	public	int[,]	stage433Data;
	/* Stage 432 */
	public	int[,]	stage432Data;
	/* Stage 431 */
	public	int[,]	stage431Data;
	/* Stage 430 */
	public	int[,]	stage430Data;
	/* Stage 429 */
	public	int[,]	stage429Data;
	/* Stage 428 */
	public	int[,]	stage428Data;
	/* Stage 427 */
	public	int[,]	stage427Data;
	/* Stage 426 */
	public	int[,]	stage426Data;
	/* Stage 425 */
	public	int[,]	stage425Data;
	/* Stage 424 */
	public	int[,]	stage424Data;
	/* Stage 423 */
	public	int[,]	stage423Data;
	/* Stage 422 */
	public	int[,]	stage422Data;
	/* Stage 421 */
	public	int[,]	stage421Data;
	/* Stage 420 */
	public	int[,]	stage420Data;
	/* Stage 419 */
	public	int[,]	stage419Data;
	/* Stage 418 */
	public	int[,]	stage418Data;
	/* Stage 417 */
	public	int[,]	stage417Data;
	/* Stage 416 */
	public	int[,]	stage416Data;
	/* Stage 415 */
	public	int[,]	stage415Data;
	/* Stage 414 */
	public	int[,]	stage414Data;
	/* Stage 413 */
	public	int[,]	stage413Data;
	/* Stage 412 */
	public	int[,]	stage412Data;
	/* Stage 411 */
	public	int[,]	stage411Data;
	/* Stage 410 */
	public	int[,]	stage410Data;
	/* Stage 409 */
	public	int[,]	stage409Data;
	/* Stage 408 */
	public	int[,]	stage408Data;
	/* Stage 407 */
	public	int[,]	stage407Data;
	/* Stage 406 */
	public	int[,]	stage406Data;
	/* Stage 405 */
	public	int[,]	stage405Data;
	/* Stage 404 */
	public	int[,]	stage404Data;
	/* Stage 403 */
	public	int[,]	stage403Data;
	/* Stage 402 */
	public	int[,]	stage402Data;
	/* Stage 401 */
	public	int[,]	stage401Data;
	/* Stage 400 */
	public	int[,]	stage400Data;
	/* Stage 399 */
	public	int[,]	stage399Data;
	/* Stage 398 */
	public	int[,]	stage398Data;
	/* Stage 397 */
	public	int[,]	stage397Data;
	/* Stage 396 */
	public	int[,]	stage396Data;
	/* Stage 395 */
	public	int[,]	stage395Data;
	/* Stage 394 */
	public	int[,]	stage394Data;
	/* Stage 393 */
	public	int[,]	stage393Data;
	/* Stage 392 */
	public	int[,]	stage392Data;
	/* Stage 391 */
	public	int[,]	stage391Data;
	/* Stage 390 */
	public	int[,]	stage390Data;
	/* Stage 390 */
	public	int[,]	stage390VolutionData;
	/* Stage 389 */
	public	int[,]	stage389Data;
	/* Stage 388 */
	public	int[,]	stage388Data;
	/* Stage 387 */
	public	int[,]	stage387Data;
	/* Stage 386 */
	public	int[,]	stage386Data;
	/* Stage 385 */
	public	int[,]	stage385Data;
	/* Stage 384 */
	public	int[,]	stage384Data;
	/* Stage 384 */
	public	int[,]	stage384VolutionData;
	/* Stage 383 */
	public	int[,]	stage383Data;
	/* Stage 383 */
	public	int[,]	stage383VolutionData;
	/* Stage 382 */
	public	int[,]	stage382Data;
	/* Stage 382 */
	public	int[,]	stage382VolutionData;
	/* Stage 381 */
	public	int[,]	stage381Data;
	/* Stage 380 */
	public	int[,]	stage380Data;
	/* Stage 379 */
	public	int[,]	stage379Data;
	/* Stage 378 */
	public	int[,]	stage378Data;
	/* Stage 377 */
	public	int[,]	stage377Data;
	/* Stage 377 */
	public	int[,]	stage377VolutionData;
	/* Stage 376 */
	public	int[,]	stage376Data;
	/* Stage 375 */
	public	int[,]	stage375Data;
	/* Stage 374 */
	public	int[,]	stage374Data;
	/* Stage 374 */
	public	int[,]	stage374VolutionData;
	/* Stage 373 */
	public	int[,]	stage373Data;
	/* Stage 372 */
	public	int[,]	stage372Data;
	/* Stage 371 */
	public	int[,]	stage371Data;
	/* Stage 370 */
	public	int[,]	stage370Data;
	/* Stage 369 */
	public	int[,]	stage369Data;
	/* Stage 369 */
	public	int[,]	stage369VolutionData;
	/* Stage 368 */
	public	int[,]	stage368Data;
	/* Stage 367 */
	public	int[,]	stage367Data;
	/* Stage 366 */
	public	int[,]	stage366Data;
	/* Stage 365 */
	public	int[,]	stage365Data;
	/* Stage 364 */
	public	int[,]	stage364Data;
	/* Stage 363 */
	public	int[,]	stage363Data;
	/* Stage 362 */
	public	int[,]	stage362Data;
	/* Stage 361 */
	public	int[,]	stage361Data;
	/* Stage 360 */
	public	int[,]	stage360Data;
	/* Stage 359 */
	public	int[,]	stage359Data;
	/* Stage 358 */
	public	int[,]	stage358Data;
	/* Stage 357 */
	public	int[,]	stage357Data;
	/* Stage 356 */
	public	int[,]	stage356Data;
	/* Stage 356 */
	public	int[,]	stage356VolutionData;
	/* Stage 355 */
	public	int[,]	stage355Data;
	/* Stage 354 */
	public	int[,]	stage354Data;
	/* Stage 353 */
	public	int[,]	stage353Data;
	/* Stage 353 */
	public	int[,]	stage353VolutionData;
	/* Stage 352 */
	public	int[,]	stage352Data;
	/* Stage 352 */
	public	int[,]	stage352VolutionData;
	/* Stage 351 */
	public	int[,]	stage351Data;
	/* Stage 351 */
	public	int[,]	stage351VolutionData;
	/* Stage 350 */
	public	int[,]	stage350Data;
	/* Stage 350 */
	public	int[,]	stage350VolutionData;
	/* Stage 349 */
	public	int[,]	stage349Data;
	/* Stage 348 */
	public	int[,]	stage348Data;
	/* Stage 348 */
	public	int[,]	stage348VolutionData;
	/* Stage 347 */
	public	int[,]	stage347Data;
	/* Stage 347 */
	public	int[,]	stage347VolutionData;
	/* Stage 346 */
	public	int[,]	stage346Data;
	/* Stage 346 */
	public	int[,]	stage346VolutionData;
	/* Stage 345 */
	public	int[,]	stage345Data;
	/* Stage 344 */
	public	int[,]	stage344Data;
	/* Stage 343 */
	public	int[,]	stage343Data;
	/* Stage 342 */
	public	int[,]	stage342Data;
	/* Stage 341 */
	public	int[,]	stage341Data;
	/* Stage 340 */
	public	int[,]	stage340Data;
	/* Stage 339 */
	public	int[,]	stage339Data;
	/* Stage 338 */
	public	int[,]	stage338Data;
	/* Stage 337 */
	public	int[,]	stage337Data;
	/* Stage 336 */
	public	int[,]	stage336Data;
	/* Stage 335 */
	public	int[,]	stage335Data;
	/* Stage 334 */
	public	int[,]	stage334Data;
	/* Stage 333 */
	public	int[,]	stage333Data;
	/* Stage 332 */
	public	int[,]	stage332Data;
	/* Stage 331 */
	public	int[,]	stage331Data;
	/* Stage 330 */
	public	int[,]	stage330Data;
	/* Stage 329 */
	public	int[,]	stage329Data;
	/* Stage 328 */
	public	int[,]	stage328Data;
	/* Stage 328 */
	public	int[,]	stage328MudData;
	/* Stage 327 */
	public	int[,]	stage327Data;
	/* Stage 326 */
	public	int[,]	stage326Data;
	/* Stage 325 */
	public	int[,]	stage325Data;
	/* Stage 324 */
	public	int[,]	stage324Data;
	/* Stage 323 */
	public	int[,]	stage323Data;
	/* Stage 322 */
	public	int[,]	stage322Data;
	/* Stage 321 */
	public	int[,]	stage321Data;
	/* Stage 320 */
	public	int[,]	stage320Data;
	/* Stage 320 */
	public	int[,]	stage320ArrowData;
	/* Stage 320 */
	public	int[,]	stage320VolutionData;
	/* Stage 320 */
	public	int[,]	stage320MudData;
	/* Stage 320 */
	public	int[,]	stage320ChainData;
	/* Stage 319 */
	public	int[,]	stage319Data;
	/* Stage 319 */
	public	int[,]	stage319VolutionData;
	/* Stage 319 */
	public	int[,]	stage319ChainData;
	/* Stage 318 */
	public	int[,]	stage318Data;
	/* Stage 318 */
	public	int[,]	stage318VolutionData;
	/* Stage 318 */
	public	int[,]	stage318MudData;
	/* Stage 318 */
	public	int[,]	stage318ChainData;
	/* Stage 317 */
	public	int[,]	stage317Data;
	/* Stage 317 */
	public	int[,]	stage317VolutionData;
	/* Stage 317 */
	public	int[,]	stage317MudData;
	/* Stage 317 */
	public	int[,]	stage317ChainData;
	/* Stage 316 */
	public	int[,]	stage316Data;
	/* Stage 316 */
	public	int[,]	stage316ArrowData;
	/* Stage 316 */
	public	int[,]	stage316BorderData;
	/* Stage 316 */
	public	int[,]	stage316SandData;
	/* Stage 316 */
	public	int[,]	stage316PaoData;
	/* Stage 316 */
	public	int[,]	stage316ChainData;
	/* Stage 315 */
	public	int[,]	stage315Data;
	/* Stage 315 */
	public	int[,]	stage315SandData;
	/* Stage 315 */
	public	int[,]	stage315PaoData;
	/* Stage 315 */
	public	int[,]	stage315ChainData;
	/* Stage 314 */
	public	int[,]	stage314Data;
	/* Stage 314 */
	public	int[,]	stage314MudData;
	/* Stage 314 */
	public	int[,]	stage314ChainData;
	/* Stage 313 */
	public	int[,]	stage313Data;
	/* Stage 313 */
	public	int[,]	stage313MudData;
	/* Stage 313 */
	public	int[,]	stage313PaoData;
	/* Stage 313 */
	public	int[,]	stage313ChainData;
	/* Stage 312 */
	public	int[,]	stage312Data;
	/* Stage 312 */
	public	int[,]	stage312ArrowData;
	/* Stage 312 */
	public	int[,]	stage312VolutionData;
	/* Stage 312 */
	public	int[,]	stage312PaoData;
	/* Stage 312 */
	public	int[,]	stage312ChainData;
	/* Stage 311 */
	public	int[,]	stage311Data;
	/* Stage 311 */
	public	int[,]	stage311ArrowData;
	/* Stage 310 */
	public	int[,]	stage310Data;
	/* Stage 310 */
	public	int[,]	stage310SandData;
	/* Stage 309 */
	public	int[,]	stage309Data;
	/* Stage 309 */
	public	int[,]	stage309SandData;
	/* Stage 309 */
	public	int[,]	stage309MudData;
	/* Stage 309 */
	public	int[,]	stage309ChainData;
	/* Stage 308 */
	public	int[,]	stage308Data;
	/* Stage 308 */
	public	int[,]	stage308ArrowData;
	/* Stage 308 */
	public	int[,]	stage308VolutionData;
	/* Stage 308 */
	public	int[,]	stage308ChainData;
	/* Stage 307 */
	public	int[,]	stage307Data;
	/* Stage 307 */
	public	int[,]	stage307ArrowData;
	/* Stage 307 */
	public	int[,]	stage307VolutionData;
	/* Stage 307 */
	public	int[,]	stage307MudData;
	/* Stage 307 */
	public	int[,]	stage307ChainData;
	/* Stage 306 */
	public	int[,]	stage306Data;
	/* Stage 306 */
	public	int[,]	stage306VolutionData;
	/* Stage 306 */
	public	int[,]	stage306MudData;
	/* Stage 306 */
	public	int[,]	stage306ChainData;
	/* Stage 305 */
	public	int[,]	stage305Data;
	/* Stage 305 */
	public	int[,]	stage305ArrowData;
	/* Stage 305 */
	public	int[,]	stage305VolutionData;
	/* Stage 305 */
	public	int[,]	stage305SandData;
	/* Stage 305 */
	public	int[,]	stage305ChainData;
	/* Stage 304 */
	public	int[,]	stage304Data;
	/* Stage 304 */
	public	int[,]	stage304ArrowData;
	/* Stage 304 */
	public	int[,]	stage304ChainData;
	/* Stage 303 */
	public	int[,]	stage303Data;
	/* Stage 303 */
	public	int[,]	stage303ChainData;
	/* Stage 302 */
	public	int[,]	stage302Data;
	/* Stage 302 */
	public	int[,]	stage302BorderData;
	/* Stage 302 */
	public	int[,]	stage302ChainData;
	/* Stage 301 */
	public	int[,]	stage301Data;
	/* Stage 301 */
	public	int[,]	stage301ArrowData;
	/* Stage 301 */
	public	int[,]	stage301ChainData;
	/* Stage 300 */
	public	int[,]	stage300Data;
	/* Stage 300 */
	public	int[,]	stage300BorderData;
	/* Stage 300 */
	public	int[,]	stage300VolutionData;
	/* Stage 300 */
	public	int[,]	stage300ChainData;
	/* Stage 299 */
	public	int[,]	stage299Data;
	/* Stage 299 */
	public	int[,]	stage299SandData;
	/* Stage 299 */
	public	int[,]	stage299ChainData;
	/* Stage 298 */
	public	int[,]	stage298Data;
	/* Stage 298 */
	public	int[,]	stage298SandData;
	/* Stage 298 */
	public	int[,]	stage298ChainData;
	/* Stage 297 */
	public	int[,]	stage297Data;
	/* Stage 297 */
	public	int[,]	stage297ArrowData;
	/* Stage 297 */
	public	int[,]	stage297VolutionData;
	/* Stage 297 */
	public	int[,]	stage297MudData;
	/* Stage 297 */
	public	int[,]	stage297ChainData;
	/* Stage 296 */
	public	int[,]	stage296Data;
	/* Stage 296 */
	public	int[,]	stage296VolutionData;
	/* Stage 296 */
	public	int[,]	stage296MudData;
	/* Stage 296 */
	public	int[,]	stage296ChainData;
	/* Stage 295 */
	public	int[,]	stage295Data;
	/* Stage 295 */
	public	int[,]	stage295VolutionData;
	/* Stage 295 */
	public	int[,]	stage295SandData;
	/* Stage 295 */
	public	int[,]	stage295ChainData;
	/* Stage 294 */
	public	int[,]	stage294Data;
	/* Stage 294 */
	public	int[,]	stage294VolutionData;
	/* Stage 294 */
	public	int[,]	stage294SandData;
	/* Stage 294 */
	public	int[,]	stage294ChainData;
	/* Stage 293 */
	public	int[,]	stage293Data;
	/* Stage 293 */
	public	int[,]	stage293ArrowData;
	/* Stage 293 */
	public	int[,]	stage293ChainData;
	/* Stage 292 */
	public	int[,]	stage292Data;
	/* Stage 292 */
	public	int[,]	stage292ArrowData;
	/* Stage 292 */
	public	int[,]	stage292MudData;
	/* Stage 292 */
	public	int[,]	stage292ChainData;
	/* Stage 291 */
	public	int[,]	stage291Data;
	/* Stage 291 */
	public	int[,]	stage291MudData;
	/* Stage 291 */
	public	int[,]	stage291ChainData;
	/* Stage 290 */
	public	int[,]	stage290Data;
	/* Stage 290 */
	public	int[,]	stage290ChainData;
	/* Stage 289 */
	public	int[,]	stage289Data;
	/* Stage 289 */
	public	int[,]	stage289VolutionData;
	/* Stage 289 */
	public	int[,]	stage289ChainData;
	/* Stage 288 */
	public	int[,]	stage288Data;
	/* Stage 288 */
	public	int[,]	stage288ChainData;
	/* Stage 287 */
	public	int[,]	stage287Data;
	/* Stage 287 */
	public	int[,]	stage287VolutionData;
	/* Stage 287 */
	public	int[,]	stage287ChainData;
	/* Stage 286 */
	public	int[,]	stage286Data;
	/* Stage 286 */
	public	int[,]	stage286BorderData;
	/* Stage 286 */
	public	int[,]	stage286ColorData;
	/* Stage 286 */
	public	int[,]	stage286VolutionData;
	/* Stage 286 */
	public	int[,]	stage286ChainData;
	/* Stage 285 */
	public	int[,]	stage285Data;
	/* Stage 285 */
	public	int[,]	stage285ArrowData;
	/* Stage 285 */
	public	int[,]	stage285VolutionData;
	/* Stage 285 */
	public	int[,]	stage285SandData;
	/* Stage 285 */
	public	int[,]	stage285ChainData;
	/* Stage 284 */
	public	int[,]	stage284Data;
	/* Stage 284 */
	public	int[,]	stage284ArrowData;
	/* Stage 284 */
	public	int[,]	stage284VolutionData;
	/* Stage 284 */
	public	int[,]	stage284ChainData;
	/* Stage 283 */
	public	int[,]	stage283Data;
	/* Stage 283 */
	public	int[,]	stage283ColorData;
	/* Stage 283 */
	public	int[,]	stage283VolutionData;
	/* Stage 283 */
	public	int[,]	stage283ChainData;
	/* Stage 282 */
	public	int[,]	stage282Data;
	/* Stage 282 */
	public	int[,]	stage282VolutionData;
	/* Stage 282 */
	public	int[,]	stage282MudData;
	/* Stage 282 */
	public	int[,]	stage282ChainData;
	/* Stage 281 */
	public	int[,]	stage281Data;
	/* Stage 281 */
	public	int[,]	stage281VolutionData;
	/* Stage 281 */
	public	int[,]	stage281ChainData;
	/* Stage 280 */
	public	int[,]	stage280Data;
	/* Stage 280 */
	public	int[,]	stage280ChainData;
	/* Stage 279 */
	public	int[,]	stage279Data;
	/* Stage 279 */
	public	int[,]	stage279ArrowData;
	/* Stage 279 */
	public	int[,]	stage279VolutionData;
	/* Stage 279 */
	public	int[,]	stage279ChainData;
	/* Stage 278 */
	public	int[,]	stage278Data;
	/* Stage 278 */
	public	int[,]	stage278ArrowData;
	/* Stage 278 */
	public	int[,]	stage278ColorData;
	/* Stage 278 */
	public	int[,]	stage278VolutionData;
	/* Stage 278 */
	public	int[,]	stage278ChainData;
	/* Stage 277 */
	public	int[,]	stage277Data;
	/* Stage 277 */
	public	int[,]	stage277VolutionData;
	/* Stage 277 */
	public	int[,]	stage277MudData;
	/* Stage 277 */
	public	int[,]	stage277ChainData;
	/* Stage 276 */
	public	int[,]	stage276Data;
	/* Stage 276 */
	public	int[,]	stage276BorderData;
	/* Stage 276 */
	public	int[,]	stage276VolutionData;
	/* Stage 276 */
	public	int[,]	stage276PaoData;
	/* Stage 275 */
	public	int[,]	stage275Data;
	/* Stage 275 */
	public	int[,]	stage275ArrowData;
	/* Stage 275 */
	public	int[,]	stage275BorderData;
	/* Stage 275 */
	public	int[,]	stage275VolutionData;
	/* Stage 275 */
	public	int[,]	stage275PaoData;
	/* Stage 275 */
	public	int[,]	stage275ChainData;
	/* Stage 274 */
	public	int[,]	stage274Data;
	/* Stage 274 */
	public	int[,]	stage274BorderData;
	/* Stage 274 */
	public	int[,]	stage274VolutionData;
	/* Stage 274 */
	public	int[,]	stage274MudData;
	/* Stage 274 */
	public	int[,]	stage274ChainData;
	/* Stage 273 */
	public	int[,]	stage273Data;
	/* Stage 273 */
	public	int[,]	stage273BorderData;
	/* Stage 273 */
	public	int[,]	stage273ColorData;
	/* Stage 273 */
	public	int[,]	stage273VolutionData;
	/* Stage 273 */
	public	int[,]	stage273SandData;
	/* Stage 273 */
	public	int[,]	stage273MudData;
	/* Stage 273 */
	public	int[,]	stage273ChainData;
	/* Stage 272 */
	public	int[,]	stage272Data;
	/* Stage 272 */
	public	int[,]	stage272VolutionData;
	/* Stage 272 */
	public	int[,]	stage272ChainData;
	/* Stage 271 */
	public	int[,]	stage271Data;
	/* Stage 271 */
	public	int[,]	stage271MudData;
	/* Stage 271 */
	public	int[,]	stage271ChainData;
	/* Stage 270 */
	public	int[,]	stage270Data;
	/* Stage 270 */
	public	int[,]	stage270VolutionData;
	/* Stage 270 */
	public	int[,]	stage270SandData;
	/* Stage 270 */
	public	int[,]	stage270MudData;
	/* Stage 270 */
	public	int[,]	stage270ChainData;
	/* Stage 269 */
	public	int[,]	stage269Data;
	/* Stage 269 */
	public	int[,]	stage269VolutionData;
	/* Stage 269 */
	public	int[,]	stage269SandData;
	/* Stage 269 */
	public	int[,]	stage269ChainData;
	/* Stage 268 */
	public	int[,]	stage268Data;
	/* Stage 268 */
	public	int[,]	stage268ChainData;
	/* Stage 267 */
	public	int[,]	stage267Data;
	/* Stage 267 */
	public	int[,]	stage267SandData;
	/* Stage 267 */
	public	int[,]	stage267ChainData;
	/* Stage 266 */
	public	int[,]	stage266Data;
	/* Stage 266 */
	public	int[,]	stage266VolutionData;
	/* Stage 266 */
	public	int[,]	stage266PaoData;
	/* Stage 266 */
	public	int[,]	stage266ChainData;
	/* Stage 265 */
	public	int[,]	stage265Data;
	/* Stage 265 */
	public	int[,]	stage265SandData;
	/* Stage 265 */
	public	int[,]	stage265ChainData;
	/* Stage 264 */
	public	int[,]	stage264Data;
	/* Stage 264 */
	public	int[,]	stage264VolutionData;
	/* Stage 264 */
	public	int[,]	stage264ChainData;
	/* Stage 263 */
	public	int[,]	stage263Data;
	/* Stage 263 */
	public	int[,]	stage263VolutionData;
	/* Stage 263 */
	public	int[,]	stage263ChainData;
	/* Stage 262 */
	public	int[,]	stage262Data;
	/* Stage 262 */
	public	int[,]	stage262ArrowData;
	/* Stage 262 */
	public	int[,]	stage262ColorData;
	/* Stage 262 */
	public	int[,]	stage262VolutionData;
	/* Stage 262 */
	public	int[,]	stage262SandData;
	/* Stage 262 */
	public	int[,]	stage262ChainData;
	/* Stage 261 */
	public	int[,]	stage261Data;
	/* Stage 261 */
	public	int[,]	stage261BorderData;
	/* Stage 261 */
	public	int[,]	stage261SandData;
	/* Stage 261 */
	public	int[,]	stage261ChainData;
	/* Stage 260 */
	public	int[,]	stage260Data;
	/* Stage 260 */
	public	int[,]	stage260VolutionData;
	/* Stage 260 */
	public	int[,]	stage260MudData;
	/* Stage 260 */
	public	int[,]	stage260ChainData;
	/* Stage 259 */
	public	int[,]	stage259Data;
	/* Stage 259 */
	public	int[,]	stage259VolutionData;
	/* Stage 259 */
	public	int[,]	stage259MudData;
	/* Stage 259 */
	public	int[,]	stage259ChainData;
	/* Stage 258 */
	public	int[,]	stage258Data;
	/* Stage 258 */
	public	int[,]	stage258ChainData;
	/* Stage 257 */
	public	int[,]	stage257Data;
	/* Stage 257 */
	public	int[,]	stage257MudData;
	/* Stage 257 */
	public	int[,]	stage257ChainData;
	/* Stage 256 */
	public	int[,]	stage256Data;
	/* Stage 256 */
	public	int[,]	stage256ArrowData;
	/* Stage 256 */
	public	int[,]	stage256VolutionData;
	/* Stage 256 */
	public	int[,]	stage256ChainData;
	/* Stage 255 */
	public	int[,]	stage255Data;
	/* Stage 255 */
	public	int[,]	stage255ArrowData;
	/* Stage 255 */
	public	int[,]	stage255ColorData;
	/* Stage 255 */
	public	int[,]	stage255VolutionData;
	/* Stage 255 */
	public	int[,]	stage255ChainData;
	/* Stage 254 */
	public	int[,]	stage254Data;
	/* Stage 254 */
	public	int[,]	stage254VolutionData;
	/* Stage 254 */
	public	int[,]	stage254SandData;
	/* Stage 254 */
	public	int[,]	stage254ChainData;
	/* Stage 253 */
	public	int[,]	stage253Data;
	/* Stage 253 */
	public	int[,]	stage253ChainData;
	/* Stage 252 */
	public	int[,]	stage252Data;
	/* Stage 252 */
	public	int[,]	stage252VolutionData;
	/* Stage 252 */
	public	int[,]	stage252PaoData;
	/* Stage 252 */
	public	int[,]	stage252ChainData;
	/* Stage 251 */
	public	int[,]	stage251Data;
	/* Stage 251 */
	public	int[,]	stage251PaoData;
	/* Stage 251 */
	public	int[,]	stage251ChainData;
	/* Stage 250 */
	public	int[,]	stage250Data;
	/* Stage 250 */
	public	int[,]	stage250VolutionData;
	/* Stage 250 */
	public	int[,]	stage250SandData;
	/* Stage 250 */
	public	int[,]	stage250MudData;
	/* Stage 250 */
	public	int[,]	stage250PaoData;
	/* Stage 250 */
	public	int[,]	stage250ChainData;
	/* Stage 249 */
	public	int[,]	stage249Data;
	/* Stage 249 */
	public	int[,]	stage249VolutionData;
	/* Stage 249 */
	public	int[,]	stage249MudData;
	/* Stage 249 */
	public	int[,]	stage249ChainData;
	/* Stage 248 */
	public	int[,]	stage248Data;
	/* Stage 248 */
	public	int[,]	stage248ColorData;
	/* Stage 248 */
	public	int[,]	stage248VolutionData;
	/* Stage 248 */
	public	int[,]	stage248PaoData;
	/* Stage 248 */
	public	int[,]	stage248ChainData;
	/* Stage 247 */
	public	int[,]	stage247Data;
	/* Stage 247 */
	public	int[,]	stage247VolutionData;
	/* Stage 247 */
	public	int[,]	stage247SandData;
	/* Stage 247 */
	public	int[,]	stage247MudData;
	/* Stage 247 */
	public	int[,]	stage247ChainData;
	/* Stage 246 */
	public	int[,]	stage246Data;
	/* Stage 246 */
	public	int[,]	stage246VolutionData;
	/* Stage 246 */
	public	int[,]	stage246SandData;
	/* Stage 246 */
	public	int[,]	stage246ChainData;
	/* Stage 245 */
	public	int[,]	stage245Data;
	/* Stage 245 */
	public	int[,]	stage245ArrowData;
	/* Stage 245 */
	public	int[,]	stage245ChainData;
	/* Stage 244 */
	public	int[,]	stage244Data;
	/* Stage 244 */
	public	int[,]	stage244VolutionData;
	/* Stage 244 */
	public	int[,]	stage244MudData;
	/* Stage 244 */
	public	int[,]	stage244ChainData;
	/* Stage 243 */
	public	int[,]	stage243Data;
	/* Stage 243 */
	public	int[,]	stage243VolutionData;
	/* Stage 243 */
	public	int[,]	stage243ChainData;
	/* Stage 242 */
	public	int[,]	stage242Data;
	/* Stage 242 */
	public	int[,]	stage242ChainData;
	/* Stage 241 */
	public	int[,]	stage241Data;
	/* Stage 241 */
	public	int[,]	stage241VolutionData;
	/* Stage 241 */
	public	int[,]	stage241PaoData;
	/* Stage 241 */
	public	int[,]	stage241ChainData;
	/* Stage 240 */
	public	int[,]	stage240Data;
	/* Stage 240 */
	public	int[,]	stage240BorderData;
	/* Stage 240 */
	public	int[,]	stage240VolutionData;
	/* Stage 240 */
	public	int[,]	stage240SandData;
	/* Stage 240 */
	public	int[,]	stage240MudData;
	/* Stage 240 */
	public	int[,]	stage240ChainData;
	/* Stage 239 */
	public	int[,]	stage239Data;
	/* Stage 239 */
	public	int[,]	stage239ArrowData;
	/* Stage 239 */
	public	int[,]	stage239SandData;
	/* Stage 239 */
	public	int[,]	stage239ChainData;
	/* Stage 238 */
	public	int[,]	stage238Data;
	/* Stage 238 */
	public	int[,]	stage238ChainData;
	/* Stage 237 */
	public	int[,]	stage237Data;
	/* Stage 237 */
	public	int[,]	stage237BorderData;
	/* Stage 237 */
	public	int[,]	stage237ChainData;
	/* Stage 236 */
	public	int[,]	stage236Data;
	/* Stage 236 */
	public	int[,]	stage236SandData;
	/* Stage 236 */
	public	int[,]	stage236ChainData;
	/* Stage 235 */
	public	int[,]	stage235Data;
	/* Stage 235 */
	public	int[,]	stage235VolutionData;
	/* Stage 235 */
	public	int[,]	stage235MudData;
	/* Stage 235 */
	public	int[,]	stage235ChainData;
	/* Stage 234 */
	public	int[,]	stage234Data;
	/* Stage 234 */
	public	int[,]	stage234SandData;
	/* Stage 234 */
	public	int[,]	stage234PaoData;
	/* Stage 234 */
	public	int[,]	stage234ChainData;
	/* Stage 233 */
	public	int[,]	stage233Data;
	/* Stage 233 */
	public	int[,]	stage233SandData;
	/* Stage 233 */
	public	int[,]	stage233PaoData;
	/* Stage 233 */
	public	int[,]	stage233ChainData;
	/* Stage 232 */
	public	int[,]	stage232Data;
	/* Stage 232 */
	public	int[,]	stage232VolutionData;
	/* Stage 232 */
	public	int[,]	stage232ChainData;
	/* Stage 231 */
	public	int[,]	stage231Data;
	/* Stage 231 */
	public	int[,]	stage231PaoData;
	/* Stage 231 */
	public	int[,]	stage231ChainData;
	/* Stage 230 */
	public	int[,]	stage230Data;
	/* Stage 230 */
	public	int[,]	stage230SandData;
	/* Stage 230 */
	public	int[,]	stage230ChainData;
	/* Stage 229 */
	public	int[,]	stage229Data;
	/* Stage 229 */
	public	int[,]	stage229ArrowData;
	/* Stage 229 */
	public	int[,]	stage229VolutionData;
	/* Stage 229 */
	public	int[,]	stage229SandData;
	/* Stage 229 */
	public	int[,]	stage229ChainData;
	/* Stage 228 */
	public	int[,]	stage228Data;
	/* Stage 228 */
	public	int[,]	stage228BorderData;
	/* Stage 228 */
	public	int[,]	stage228MudData;
	/* Stage 227 */
	public	int[,]	stage227Data;
	/* Stage 227 */
	public	int[,]	stage227ArrowData;
	/* Stage 227 */
	public	int[,]	stage227VolutionData;
	/* Stage 227 */
	public	int[,]	stage227MudData;
	/* Stage 227 */
	public	int[,]	stage227ChainData;
	/* Stage 226 */
	public	int[,]	stage226Data;
	/* Stage 226 */
	public	int[,]	stage226ArrowData;
	/* Stage 226 */
	public	int[,]	stage226BorderData;
	/* Stage 226 */
	public	int[,]	stage226VolutionData;
	/* Stage 226 */
	public	int[,]	stage226MudData;
	/* Stage 226 */
	public	int[,]	stage226ChainData;
	/* Stage 225 */
	public	int[,]	stage225Data;
	/* Stage 225 */
	public	int[,]	stage225VolutionData;
	/* Stage 225 */
	public	int[,]	stage225PaoData;
	/* Stage 225 */
	public	int[,]	stage225ChainData;
	/* Stage 224 */
	public	int[,]	stage224Data;
	/* Stage 224 */
	public	int[,]	stage224VolutionData;
	/* Stage 224 */
	public	int[,]	stage224PaoData;
	/* Stage 224 */
	public	int[,]	stage224ChainData;
	/* Stage 223 */
	public	int[,]	stage223Data;
	/* Stage 223 */
	public	int[,]	stage223ChainData;
	/* Stage 222 */
	public	int[,]	stage222Data;
	/* Stage 222 */
	public	int[,]	stage222VolutionData;
	/* Stage 222 */
	public	int[,]	stage222SandData;
	/* Stage 222 */
	public	int[,]	stage222MudData;
	/* Stage 222 */
	public	int[,]	stage222ChainData;
	/* Stage 221 */
	public	int[,]	stage221Data;
	/* Stage 221 */
	public	int[,]	stage221VolutionData;
	/* Stage 221 */
	public	int[,]	stage221ChainData;
	/* Stage 220 */
	public	int[,]	stage220Data;
	/* Stage 220 */
	public	int[,]	stage220SandData;
	/* Stage 220 */
	public	int[,]	stage220ChainData;
	/* Stage 219 */
	public	int[,]	stage219Data;
	/* Stage 219 */
	public	int[,]	stage219VolutionData;
	/* Stage 219 */
	public	int[,]	stage219PaoData;
	/* Stage 219 */
	public	int[,]	stage219ChainData;
	/* Stage 218 */
	public	int[,]	stage218Data;
	/* Stage 218 */
	public	int[,]	stage218VolutionData;
	/* Stage 218 */
	public	int[,]	stage218ChainData;
	/* Stage 217 */
	public	int[,]	stage217Data;
	/* Stage 217 */
	public	int[,]	stage217MudData;
	/* Stage 217 */
	public	int[,]	stage217ChainData;
	/* Stage 216 */
	public	int[,]	stage216Data;
	/* Stage 216 */
	public	int[,]	stage216VolutionData;
	/* Stage 216 */
	public	int[,]	stage216ChainData;
	/* Stage 215 */
	public	int[,]	stage215Data;
	/* Stage 215 */
	public	int[,]	stage215VolutionData;
	/* Stage 215 */
	public	int[,]	stage215SandData;
	/* Stage 215 */
	public	int[,]	stage215MudData;
	/* Stage 215 */
	public	int[,]	stage215ChainData;
	/* Stage 214 */
	public	int[,]	stage214Data;
	/* Stage 214 */
	public	int[,]	stage214BorderData;
	/* Stage 214 */
	public	int[,]	stage214ChainData;
	/* Stage 213 */
	public	int[,]	stage213Data;
	/* Stage 213 */
	public	int[,]	stage213VolutionData;
	/* Stage 213 */
	public	int[,]	stage213MudData;
	/* Stage 213 */
	public	int[,]	stage213ChainData;
	/* Stage 212 */
	public	int[,]	stage212Data;
	/* Stage 212 */
	public	int[,]	stage212ChainData;
	/* Stage 211 */
	public	int[,]	stage211Data;
	/* Stage 211 */
	public	int[,]	stage211VolutionData;
	/* Stage 211 */
	public	int[,]	stage211PaoData;
	/* Stage 211 */
	public	int[,]	stage211ChainData;
	/* Stage 210 */
	public	int[,]	stage210Data;
	/* Stage 210 */
	public	int[,]	stage210ArrowData;
	/* Stage 210 */
	public	int[,]	stage210BorderData;
	/* Stage 210 */
	public	int[,]	stage210SandData;
	/* Stage 210 */
	public	int[,]	stage210MudData;
	/* Stage 210 */
	public	int[,]	stage210ChainData;
	/* Stage 209 */
	public	int[,]	stage209Data;
	/* Stage 209 */
	public	int[,]	stage209SandData;
	/* Stage 209 */
	public	int[,]	stage209MudData;
	/* Stage 209 */
	public	int[,]	stage209ChainData;
	/* Stage 208 */
	public	int[,]	stage208Data;
	/* Stage 208 */
	public	int[,]	stage208VolutionData;
	/* Stage 208 */
	public	int[,]	stage208SandData;
	/* Stage 208 */
	public	int[,]	stage208ChainData;
	/* Stage 207 */
	public	int[,]	stage207Data;
	/* Stage 207 */
	public	int[,]	stage207VolutionData;
	/* Stage 207 */
	public	int[,]	stage207SandData;
	/* Stage 207 */
	public	int[,]	stage207ChainData;
	/* Stage 206 */
	public	int[,]	stage206Data;
	/* Stage 206 */
	public	int[,]	stage206ColorData;
	/* Stage 206 */
	public	int[,]	stage206VolutionData;
	/* Stage 206 */
	public	int[,]	stage206SandData;
	/* Stage 206 */
	public	int[,]	stage206PaoData;
	/* Stage 206 */
	public	int[,]	stage206ChainData;
	/* Stage 205 */
	public	int[,]	stage205Data;
	/* Stage 205 */
	public	int[,]	stage205VolutionData;
	/* Stage 205 */
	public	int[,]	stage205SandData;
	/* Stage 205 */
	public	int[,]	stage205PaoData;
	/* Stage 205 */
	public	int[,]	stage205ChainData;
	/* Stage 204 */
	public	int[,]	stage204Data;
	/* Stage 204 */
	public	int[,]	stage204SandData;
	/* Stage 204 */
	public	int[,]	stage204MudData;
	/* Stage 204 */
	public	int[,]	stage204ChainData;
	/* Stage 203 */
	public	int[,]	stage203Data;
	/* Stage 203 */
	public	int[,]	stage203SandData;
	/* Stage 203 */
	public	int[,]	stage203ChainData;
	/* Stage 202 */
	public	int[,]	stage202Data;
	/* Stage 202 */
	public	int[,]	stage202ColorData;
	/* Stage 202 */
	public	int[,]	stage202SandData;
	/* Stage 202 */
	public	int[,]	stage202ChainData;
	/* Stage 201 */
	public	int[,]	stage201Data;
	/* Stage 201 */
	public	int[,]	stage201VolutionData;
	/* Stage 201 */
	public	int[,]	stage201SandData;
	/* Stage 201 */
	public	int[,]	stage201MudData;
	/* Stage 201 */
	public	int[,]	stage201ChainData;
	/* Stage 200 */
	public	int[,]	stage200Data;
	/* Stage 200 */
	public	int[,]	stage200ChainData;
	/* Stage 199 */
	public	int[,]	stage199Data;
	/* Stage 199 */
	public	int[,]	stage199VolutionData;
	/* Stage 199 */
	public	int[,]	stage199ChainData;
	/* Stage 198 */
	public	int[,]	stage198Data;
	/* Stage 198 */
	public	int[,]	stage198BorderData;
	/* Stage 198 */
	public	int[,]	stage198ChainData;
	/* Stage 197 */
	public	int[,]	stage197Data;
	/* Stage 197 */
	public	int[,]	stage197BorderData;
	/* Stage 197 */
	public	int[,]	stage197MudData;
	/* Stage 197 */
	public	int[,]	stage197ChainData;
	/* Stage 196 */
	public	int[,]	stage196Data;
	/* Stage 196 */
	public	int[,]	stage196VolutionData;
	/* Stage 196 */
	public	int[,]	stage196ChainData;
	/* Stage 195 */
	public	int[,]	stage195Data;
	/* Stage 195 */
	public	int[,]	stage195BorderData;
	/* Stage 195 */
	public	int[,]	stage195VolutionData;
	/* Stage 195 */
	public	int[,]	stage195ChainData;
	/* Stage 194 */
	public	int[,]	stage194Data;
	/* Stage 194 */
	public	int[,]	stage194ArrowData;
	/* Stage 194 */
	public	int[,]	stage194VolutionData;
	/* Stage 194 */
	public	int[,]	stage194PaoData;
	/* Stage 194 */
	public	int[,]	stage194ChainData;
	/* Stage 193 */
	public	int[,]	stage193Data;
	/* Stage 193 */
	public	int[,]	stage193VolutionData;
	/* Stage 193 */
	public	int[,]	stage193ChainData;
	/* Stage 192 */
	public	int[,]	stage192Data;
	/* Stage 192 */
	public	int[,]	stage192ArrowData;
	/* Stage 192 */
	public	int[,]	stage192ColorData;
	/* Stage 192 */
	public	int[,]	stage192VolutionData;
	/* Stage 192 */
	public	int[,]	stage192ChainData;
	/* Stage 191 */
	public	int[,]	stage191Data;
	/* Stage 191 */
	public	int[,]	stage191ColorData;
	/* Stage 191 */
	public	int[,]	stage191MudData;
	/* Stage 191 */
	public	int[,]	stage191PaoData;
	/* Stage 191 */
	public	int[,]	stage191ChainData;
	/* Stage 190 */
	public	int[,]	stage190Data;
	/* Stage 190 */
	public	int[,]	stage190ArrowData;
	/* Stage 190 */
	public	int[,]	stage190BorderData;
	/* Stage 190 */
	public	int[,]	stage190MudData;
	/* Stage 190 */
	public	int[,]	stage190ChainData;
	/* Stage 189 */
	public	int[,]	stage189Data;
	/* Stage 189 */
	public	int[,]	stage189ChainData;
	/* Stage 188 */
	public	int[,]	stage188Data;
	/* Stage 188 */
	public	int[,]	stage188VolutionData;
	/* Stage 188 */
	public	int[,]	stage188ChainData;
	/* Stage 187 */
	public	int[,]	stage187Data;
	/* Stage 187 */
	public	int[,]	stage187ChainData;
	/* Stage 186 */
	public	int[,]	stage186Data;
	/* Stage 186 */
	public	int[,]	stage186ArrowData;
	/* Stage 186 */
	public	int[,]	stage186VolutionData;
	/* Stage 186 */
	public	int[,]	stage186PaoData;
	/* Stage 186 */
	public	int[,]	stage186ChainData;
	/* Stage 185 */
	public	int[,]	stage185Data;
	/* Stage 185 */
	public	int[,]	stage185ColorData;
	/* Stage 185 */
	public	int[,]	stage185VolutionData;
	/* Stage 185 */
	public	int[,]	stage185MudData;
	/* Stage 185 */
	public	int[,]	stage185ChainData;
	/* Stage 184 */
	public	int[,]	stage184Data;
	/* Stage 184 */
	public	int[,]	stage184MudData;
	/* Stage 184 */
	public	int[,]	stage184ChainData;
	/* Stage 183 */
	public	int[,]	stage183Data;
	/* Stage 183 */
	public	int[,]	stage183ColorData;
	/* Stage 183 */
	public	int[,]	stage183VolutionData;
	/* Stage 183 */
	public	int[,]	stage183MudData;
	/* Stage 183 */
	public	int[,]	stage183ChainData;
	/* Stage 182 */
	public	int[,]	stage182Data;
	/* Stage 182 */
	public	int[,]	stage182ArrowData;
	/* Stage 182 */
	public	int[,]	stage182VolutionData;
	/* Stage 182 */
	public	int[,]	stage182ChainData;
	/* Stage 181 */
	public	int[,]	stage181Data;
	/* Stage 181 */
	public	int[,]	stage181BorderData;
	/* Stage 181 */
	public	int[,]	stage181MudData;
	/* Stage 181 */
	public	int[,]	stage181ChainData;
	/* Stage 180 */
	public	int[,]	stage180Data;
	/* Stage 180 */
	public	int[,]	stage180ColorData;
	/* Stage 180 */
	public	int[,]	stage180ChainData;
	/* Stage 179 */
	public	int[,]	stage179Data;
	/* Stage 179 */
	public	int[,]	stage179ChainData;
	/* Stage 178 */
	public	int[,]	stage178Data;
	/* Stage 178 */
	public	int[,]	stage178ColorData;
	/* Stage 178 */
	public	int[,]	stage178PaoData;
	/* Stage 178 */
	public	int[,]	stage178ChainData;
	/* Stage 177 */
	public	int[,]	stage177Data;
	/* Stage 177 */
	public	int[,]	stage177ColorData;
	/* Stage 177 */
	public	int[,]	stage177ChainData;
	/* Stage 176 */
	public	int[,]	stage176Data;
	/* Stage 176 */
	public	int[,]	stage176VolutionData;
	/* Stage 176 */
	public	int[,]	stage176ChainData;
	/* Stage 175 */
	public	int[,]	stage175Data;
	/* Stage 175 */
	public	int[,]	stage175VolutionData;
	/* Stage 175 */
	public	int[,]	stage175ChainData;
	/* Stage 174 */
	public	int[,]	stage174Data;
	/* Stage 174 */
	public	int[,]	stage174ArrowData;
	/* Stage 174 */
	public	int[,]	stage174VolutionData;
	/* Stage 174 */
	public	int[,]	stage174PaoData;
	/* Stage 174 */
	public	int[,]	stage174ChainData;
	/* Stage 173 */
	public	int[,]	stage173Data;
	/* Stage 173 */
	public	int[,]	stage173BorderData;
	/* Stage 173 */
	public	int[,]	stage173VolutionData;
	/* Stage 173 */
	public	int[,]	stage173MudData;
	/* Stage 173 */
	public	int[,]	stage173PaoData;
	/* Stage 173 */
	public	int[,]	stage173ChainData;
	/* Stage 172 */
	public	int[,]	stage172Data;
	/* Stage 172 */
	public	int[,]	stage172VolutionData;
	/* Stage 172 */
	public	int[,]	stage172ChainData;
	/* Stage 171 */
	public	int[,]	stage171Data;
	/* Stage 171 */
	public	int[,]	stage171ArrowData;
	/* Stage 171 */
	public	int[,]	stage171VolutionData;
	/* Stage 171 */
	public	int[,]	stage171PaoData;
	/* Stage 171 */
	public	int[,]	stage171ChainData;
	/* Stage 170 */
	public	int[,]	stage170Data;
	/* Stage 170 */
	public	int[,]	stage170ChainData;
	/* Stage 169 */
	public	int[,]	stage169Data;
	/* Stage 169 */
	public	int[,]	stage169ChainData;
	/* Stage 168 */
	public	int[,]	stage168Data;
	/* Stage 168 */
	public	int[,]	stage168MudData;
	/* Stage 168 */
	public	int[,]	stage168ChainData;
	/* Stage 167 */
	public	int[,]	stage167Data;
	/* Stage 167 */
	public	int[,]	stage167ChainData;
	/* Stage 166 */
	public	int[,]	stage166Data;
	/* Stage 166 */
	public	int[,]	stage166VolutionData;
	/* Stage 166 */
	public	int[,]	stage166ChainData;
	/* Stage 165 */
	public	int[,]	stage165Data;
	/* Stage 165 */
	public	int[,]	stage165VolutionData;
	/* Stage 165 */
	public	int[,]	stage165ChainData;
	/* Stage 164 */
	public	int[,]	stage164Data;
	/* Stage 164 */
	public	int[,]	stage164VolutionData;
	/* Stage 164 */
	public	int[,]	stage164MudData;
	/* Stage 164 */
	public	int[,]	stage164ChainData;
	/* Stage 163 */
	public	int[,]	stage163Data;
	/* Stage 163 */
	public	int[,]	stage163VolutionData;
	/* Stage 163 */
	public	int[,]	stage163PaoData;
	/* Stage 163 */
	public	int[,]	stage163ChainData;
	/* Stage 162 */
	public	int[,]	stage162Data;
	/* Stage 162 */
	public	int[,]	stage162ChainData;
	/* Stage 161 */
	public	int[,]	stage161Data;
	/* Stage 161 */
	public	int[,]	stage161VolutionData;
	/* Stage 161 */
	public	int[,]	stage161MudData;
	/* Stage 161 */
	public	int[,]	stage161ChainData;
	/* Stage 160 */
	public	int[,]	stage160Data;
	/* Stage 160 */
	public	int[,]	stage160ColorData;
	/* Stage 160 */
	public	int[,]	stage160MudData;
	/* Stage 160 */
	public	int[,]	stage160ChainData;
	/* Stage 159 */
	public	int[,]	stage159Data;
	/* Stage 159 */
	public	int[,]	stage159ChainData;
	/* Stage 158 */
	public	int[,]	stage158Data;
	/* Stage 158 */
	public	int[,]	stage158PaoData;
	/* Stage 158 */
	public	int[,]	stage158ChainData;
	/* Stage 157 */
	public	int[,]	stage157Data;
	/* Stage 157 */
	public	int[,]	stage157ChainData;
	/* Stage 156 */
	public	int[,]	stage156Data;
	/* Stage 156 */
	public	int[,]	stage156MudData;
	/* Stage 156 */
	public	int[,]	stage156ChainData;
	/* Stage 155 */
	public	int[,]	stage155Data;
	/* Stage 155 */
	public	int[,]	stage155ChainData;
	/* Stage 154 */
	public	int[,]	stage154Data;
	/* Stage 154 */
	public	int[,]	stage154VolutionData;
	/* Stage 154 */
	public	int[,]	stage154PaoData;
	/* Stage 154 */
	public	int[,]	stage154ChainData;
	/* Stage 153 */
	public	int[,]	stage153Data;
	/* Stage 153 */
	public	int[,]	stage153ChainData;
	/* Stage 152 */
	public	int[,]	stage152Data;
	/* Stage 152 */
	public	int[,]	stage152MudData;
	/* Stage 152 */
	public	int[,]	stage152ChainData;
	/* Stage 151 */
	public	int[,]	stage151Data;
	/* Stage 151 */
	public	int[,]	stage151VolutionData;
	/* Stage 151 */
	public	int[,]	stage151ChainData;
	/* Stage 150 */
	public	int[,]	stage150Data;
	/* Stage 150 */
	public	int[,]	stage150PaoData;
	/* Stage 150 */
	public	int[,]	stage150ChainData;
	/* Stage 149 */
	public	int[,]	stage149Data;
	/* Stage 149 */
	public	int[,]	stage149ColorData;
	/* Stage 149 */
	public	int[,]	stage149VolutionData;
	/* Stage 149 */
	public	int[,]	stage149ChainData;
	/* Stage 148 */
	public	int[,]	stage148Data;
	/* Stage 148 */
	public	int[,]	stage148MudData;
	/* Stage 148 */
	public	int[,]	stage148ChainData;
	/* Stage 147 */
	public	int[,]	stage147Data;
	/* Stage 147 */
	public	int[,]	stage147VolutionData;
	/* Stage 147 */
	public	int[,]	stage147ChainData;
	/* Stage 146 */
	public	int[,]	stage146Data;
	/* Stage 146 */
	public	int[,]	stage146VolutionData;
	/* Stage 146 */
	public	int[,]	stage146ChainData;
	/* Stage 145 */
	public	int[,]	stage145Data;
	/* Stage 145 */
	public	int[,]	stage145VolutionData;
	/* Stage 145 */
	public	int[,]	stage145PaoData;
	/* Stage 145 */
	public	int[,]	stage145ChainData;
	/* Stage 144 */
	public	int[,]	stage144Data;
	/* Stage 144 */
	public	int[,]	stage144ChainData;
	/* Stage 143 */
	public	int[,]	stage143Data;
	/* Stage 143 */
	public	int[,]	stage143PaoData;
	/* Stage 143 */
	public	int[,]	stage143ChainData;
	/* Stage 142 */
	public	int[,]	stage142Data;
	/* Stage 142 */
	public	int[,]	stage142ChainData;
	/* Stage 141 */
	public	int[,]	stage141Data;
	/* Stage 141 */
	public	int[,]	stage141ArrowData;
	/* Stage 141 */
	public	int[,]	stage141MudData;
	/* Stage 141 */
	public	int[,]	stage141ChainData;
	/* Stage 140 */
	public	int[,]	stage140Data;
	/* Stage 140 */
	public	int[,]	stage140BorderData;
	/* Stage 140 */
	public	int[,]	stage140PaoData;
	/* Stage 139 */
	public	int[,]	stage139Data;
	/* Stage 139 */
	public	int[,]	stage139VolutionData;
	/* Stage 139 */
	public	int[,]	stage139BorderData;
	/* Stage 138 */
	public	int[,]	stage138Data;
	/* Stage 138 */
	public	int[,]	stage138MudData;
	/* Stage 137 */
	public	int[,]	stage137Data;
	/* Stage 137 */
	public	int[,]	stage137BorderData;
	/* Stage 136 */
	public	int[,]	stage136Data;
	/* Stage 135 */
	public	int[,]	stage135Data;
	/* Stage 135 */
	public	int[,]	stage135PaoData;
	/* Stage 134 */
	public	int[,]	stage134Data;
	/* Stage 134 */
	public	int[,]	stage134PaoData;
	/* Stage 133 */
	public	int[,]	stage133Data;
	/* Stage 132 */
	public	int[,]	stage132Data;
	/* Stage 132 */
	public	int[,]	stage132PaoData;
	/* Stage 131 */
	public	int[,]	stage131Data;
	/* Stage 131 */
	public	int[,]	stage131MudData;
	/* Stage 130 */
	public	int[,]	stage130Data;
	/* Stage 130 */
	public	int[,]	stage130MudData;
	/* Stage 129 */
	public	int[,]	stage129Data;
	/* Stage 129 */
	public	int[,]	stage129PaoData;
	/* Stage 128 */
	public	int[,]	stage128Data;
	/* Stage 128 */
	public	int[,]	stage128MudData;
	/* Stage 127 */
	public	int[,]	stage127Data;
	/* Stage 126 */
	public	int[,]	stage126Data;
	/* Stage 125 */
	public	int[,]	stage125Data;
	/* Stage 124 */
	public	int[,]	stage124Data;
	/* Stage 124 */
	public	int[,]	stage124MudData;
	/* Stage 123 */
	public	int[,]	stage123Data;
	/* Stage 122 */
	public	int[,]	stage122Data;
	/* Stage 122 */
	public	int[,]	stage122MudData;
	/* Stage 121 */
	public	int[,]	stage121Data;
	/* Stage 120 */
	public	int[,]	stage120Data;
	/* Stage 119 */
	public	int[,]	stage119Data;
	/* Stage 119 */
	public	int[,]	stage119MudData;
	/* Stage 119 */
	public	int[,]	stage119VolutionData;
	/* Stage 118 */
	public	int[,]	stage118Data;
	/* Stage 117 */
	public	int[,]	stage117Data;
	/* Stage 117 */
	public	int[,]	stage117VolutionData;
	/* Stage 116 */
	public	int[,]	stage116Data;
	/* Stage 115 */
	public	int[,]	stage115Data;
	/* Stage 114 */
	public	int[,]	stage114Data;
	/* Stage 114 */
	public	int[,]	stage114MudData;
	/* Stage 113 */
	public	int[,]	stage113Data;
	/* Stage 112 */
	public	int[,]	stage112Data;
	/* Stage 111 */
	public	int[,]	stage111Data;
	/* Stage 110 */
	public	int[,]	stage110Data;
	/* Stage 109 */
	public	int[,]	stage109Data;
	/* Stage 108 */
	public	int[,]	stage108Data;
	/* Stage 107 */
	public	int[,]	stage107Data;
	/* Stage 106 */
	public	int[,]	stage106Data;
	/* Stage 106 */
	public	int[,]	stage106MudData;
	/* Stage 105 */
	public	int[,]	stage105Data;
	/* Stage 104 */
	public	int[,]	stage104Data;
	/* Stage 103 */
	public	int[,]	stage103Data;
	/* Stage 102 */
	public	int[,]	stage102Data;
	/* Stage 101 */
	public	int[,]	stage101Data;
	/* Stage 100 */
	public	int[,]	stage100Data;
	/* Stage 99 */
	public	int[,]	stage99Data;
	/* Stage 99 */
	public	int[,]	stage99MudData;
	/* Stage 98 */
	public	int[,]	stage98Data;
	/* Stage 97 */
	public	int[,]	stage97Data;
	/* Stage 97 */
	public	int[,]	stage97MudData;
	/* Stage 97 */
	public	int[,]	stage97VolutionData;
	/* Stage 96 */
	public	int[,]	stage96Data;
	/* Stage 95 */
	public	int[,]	stage95Data;
	/* Stage 94 */
	public	int[,]	stage94Data;
	/* Stage 94 */
	public	int[,]	stage94VolutionData;
	/* Stage 94 */
	public	int[,]	stage94MudData;
	/* Stage 93 */
	public	int[,]	stage93Data;
	/* Stage 92 */
	public	int[,]	stage92Data;
	/* Stage 91 */
	public	int[,]	stage91Data;
	/* Stage 90 */
	public	int[,]	stage90Data;
	/* Stage 89 */
	public	int[,]	stage89Data;
	/* Stage 88 */
	public	int[,]	stage88Data;
	/* Stage 87 */
	public	int[,]	stage87Data;
	/* Stage 87 */
	public	int[,]	stage87VolutionData;
	/* Stage 86 */
	public	int[,]	stage86Data;
	/* Stage 85 */
	public	int[,]	stage85Data;
	/* Stage 84 */
	public	int[,]	stage84Data;
	/* Stage 83 */
	public	int[,]	stage83Data;
	/* Stage 82 */
	public	int[,]	stage82Data;
	/* Stage 81 */
	public	int[,]	stage81Data;
	/* Stage 81 */
	public	int[,]	stage81MudData;
	/* Stage 81 */
	public	int[,]	stage81VolutionData;
	/* Stage 80 */
	public	int[,]	stage80Data;
	/* Stage 79 */
	public	int[,]	stage79Data;
	/* Stage 79 */
	public	int[,]	stage79MudData;
	/* Stage 79 */
	public	int[,]	stage79VolutionData;
	/* Stage 78 */
	public	int[,]	stage78Data;
	/* Stage 78 */
	public	int[,]	stage78VolutionData;
	/* Stage 77 */
	public	int[,]	stage77Data;
	/* Stage 77 */
	public	int[,]	stage77VolutionData;
	/* Stage 76 */
	public	int[,]	stage76Data;
	/* Stage 76 */
	public	int[,]	stage76MudData;
	/* Stage 76 */
	public	int[,]	stage76VolutionData;
	/* Stage 75 */
	public	int[,]	stage75Data;
	/* Stage 75 */
	public	int[,]	stage75MudData;
	/* Stage 74 */
	public	int[,]	stage74Data;
	/* Stage 73 */
	public	int[,]	stage73Data;
	/* Stage 72 */
	public	int[,]	stage72Data;
	/* Stage 72 */
	public	int[,]	stage72MudData;
	/* Stage 71 */
	public	int[,]	stage71Data;
	/* Stage 71 */
	public	int[,]	stage71PaoData;
	/* Stage 70 */
	public	int[,]	stage70Data;
	/* Stage 69 */
	public	int[,]	stage69Data;
	/* Stage 69 */
	public	int[,]	stage69MudData;
	/* Stage 69 */
	public	int[,]	stage69VolutionData;
	/* Stage 68 */
	public	int[,]	stage68Data;
	/* Stage 67 */
	public	int[,]	stage67Data;
	/* Stage 67 */
	public	int[,]	stage67VolutionData;
	/* Stage 66 */
	public	int[,]	stage66Data;
	/* Stage 66 */
	public	int[,]	stage66MudData;
	/* Stage 65 */
	public	int[,]	stage65Data;
	/* Stage 64 */
	public	int[,]	stage64Data;
	/* Stage 63 */
	public	int[,]	stage63Data;
	/* Stage 63 */
	public	int[,]	stage63MudData;
	/* Stage 62 */
	public	int[,]	stage62Data;
	/* Stage 62 */
	public	int[,]	stage62MudData;
	/* Stage 61 */
	public	int[,]	stage61Data;
	/* Stage 60 */
	public	int[,]	stage60Data;
	/* Stage 60 */
	public	int[,]	stage60MudData;
	/* Stage 59 */
	public	int[,]	stage59Data;
	/* Stage 58 */
	public	int[,]	stage58Data;
	/* Stage 58 */
	public	int[,]	stage58VolutionData;
	/* Stage 57 */
	public	int[,]	stage57Data;
	/* Stage 56 */
	public	int[,]	stage56Data;
	/* Stage 56 */
	public	int[,]	stage56MudData;
	/* Stage 55 */
	public	int[,]	stage55Data;
	/* Stage 55 */
	public	int[,]	stage55VolutionData;
	/* Stage 54 */
	public	int[,]	stage54Data;
	/* Stage 54 */
	public	int[,]	stage54PaoData;
	/* Stage 53 */
	public	int[,]	stage53Data;
	/* Stage 52 */
	public	int[,]	stage52Data;
	/* Stage 51 */
	public	int[,]	stage51Data;
	/* Stage 50 */
	public	int[,]	stage50Data;
	/* Stage 49 */
	public	int[,]	stage49Data;
	/* Stage 48 */
	public	int[,]	stage48Data;
	/* Stage 47 */
	public	int[,]	stage47Data;
	/* Stage 46 */
	public	int[,]	stage46Data;
	/* Stage 45 */
	public	int[,]	stage45Data;
	/* Stage 44 */
	public	int[,]	stage44Data;
	/* Stage 43 */
	public	int[,]	stage43Data;
	/* Stage 42 */
	public	int[,]	stage42Data;
	/* Stage 42 */
	public	int[,]	stage42PaoData;
	/* Stage 41 */
	public	int[,]	stage41Data;
	/* Stage 40 */
	public	int[,]	stage40Data;
	/* Stage 39 */
	public	int[,]	stage39Data;
	/* Stage 38 */
	public	int[,]	stage38Data;
	/* Stage 37 */
	public	int[,]	stage37Data;
	/* Stage 36 */
	public	int[,]	stage36Data;
	/* Stage 35 */
	public	int[,]	stage35Data;
	/* Stage 34 */
	public	int[,]	stage34Data;
	/* Stage 33 */
	public	int[,]	stage33Data;
	/* Stage 33 */
	public	int[,]	stage33PaoData;
	/* Stage 32 */
	public	int[,]	stage32Data;
	/* Stage 31 */
	public	int[,]	stage31Data;
	/* Stage 30 */
	public	int[,]	stage30Data;
	/* Stage 29 */
	public	int[,]	stage29Data;
	/* Stage 28 */
	public	int[,]	stage28Data;
	/* Stage 27 */
	public	int[,]	stage27Data;
	/* Stage 26 */
	public	int[,]	stage26Data;
	/* Stage 25 */
	public	int[,]	stage25Data;
	/* Stage 24 */
	public	int[,]	stage24Data;
	/* Stage 23 */
	public	int[,]	stage23Data;
	/* Stage 23 */
	public	int[,]	stage23PaoData;
	/* Stage 22 */
	public	int[,]	stage22Data;
	/* Stage 21 */
	public	int[,]	stage21Data;
	/* Stage 21 */
	public	int[,]	stage21MudData;
	/* Stage 20 */
	public	int[,]	stage20Data;
	/* Stage 20 */
	public	int[,]	stage20PaoData;
	/* Stage 19 */
	public	int[,]	stage19Data;
	/* Stage 18 */
	public	int[,]	stage18Data;
	/* Stage 18 */
	public	int[,]	stage18PaoData;
	/* Stage 17 */
	public	int[,]	stage17Data;
	/* Stage 17 */
	public	int[,]	stage17PaoData;
	/* Stage 16 */
	public	int[,]	stage16Data;
	/* Stage 16 */
	public	int[,]	stage16PaoData;
	/* Stage 15 */
	public	int[,]	stage15Data;
	/* Stage 15 */
	public	int[,]	stage15MudData;
	/* Stage 14 */
	public	int[,]	stage14Data;
	/* Stage 14 */
	public	int[,]	stage14MudData;
	/* Stage 13 */
	public	int[,]	stage13Data;
	/* Stage 13 */
	public	int[,]	stage13MudData;
	/* Stage 12 */
	public	int[,]	stage12Data;
	/* Stage 12 */
	public	int[,]	stage12MudData;
	/* Stage 11 */
	public	int[,]	stage11Data;
	/* Stage 11 */
	public	int[,]	stage11MudData;
	/* Stage 10 */
	public	int[,]	stage10Data;
	/* Stage 9*/
	public	int[,]	stage9Data;
	/* Stage 8*/
	public	int[,]	stage8Data;
	/* Stage 7*/
	public	int[,]	stage7Data;
	/* Stage 6*/
	public	int[,]	stage6Data;
	/* Stage 5*/
	public	int[,]	stage5Data;
	/* Stage 4*/
	public	int[,]	stage4Data;
	/* Stage 3*/
	public	int[,]	stage3Data;
	/* Stage 2*/
	public	int[,]	stage2Data;
	/* Stage 1*/
	public	int[,]	stage1Data;
	
	
	/// <summary>
	/// This flag is private and false by default. Only code in some part of the partial class
	/// StageData can turn it on; nothing outside the class can.
	/// </summary>
	private  bool outputStageArray = false;
	/// <summary>
	/// This field has no initializer, so it stays null until a part of StageData assigns it. Code
	/// that reads it must allow for null.
	/// </summary>
	private	string	convertFileName;
}

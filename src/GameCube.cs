/*
 * Maps a cube's numeric type and power flags to a sprite on its "Background" child, and animates
 * the cube's power and spread-ice overlays. SetCubeType stores the type, then checks power flags
 * in order: a destroy power, then butterfly, then light. Any of these returns before the large
 * switch that picks a sprite name per type, and before the sizing steps at its end.
 * ChangeToMushroom and ChangeToCloudWall switch the cube to a fixed type and report its grid
 * coordinates to the GameEngine singleton. UpdatePowerAnim advances a shared frame counter on each
 * call, and UpdateSpreadIceAnim fades an ice sprite using Time.deltaTime. Both therefore only move
 * forward when called repeatedly, and muskType, set to 0 by DisableMuskSpreadIce, decides which
 * way the ice fades.
 */
using UnityEngine;
using System;

public partial class GameCube : MonoBehaviour
{
    /// <summary>
    /// 设置方块类型
    /// </summary>
    public void SetCubeType(int type, bool selected = false)
    {
        // The type is stored before any early return, so cubes carrying a power still keep their
        // real type even though the switch below never draws it.
        _type = type;
        // transform.Find returns null when there is no direct child named "Background", and
        // reading .gameObject on that null throws, so every cube prefab must have that child.
        GameObject backForeDraw = transform.Find("Background").gameObject;
        // The "as" cast yields null when the child has no UISprite, and the first sprite
        // assignment below would then throw.
        UISprite backSprite = backForeDraw.GetComponent(typeof(UISprite)) as UISprite;
        // Destroy-this-type and destroy-all cubes share one super-fruit sprite, and returning here
        // skips the random index, the per-type switch and the fixed 80x80 scale applied after it.
        if (_powerDestroyThisType || _powerDestroyAll)
        {
            backSprite.spriteName = "FruitSuper";
            backSprite.depth = 15;
            return;
        }

        if (_powerButterFly)
        {
            // The butterfly sprite name carries the stored type as a suffix, so type 3 produces
            // "CubeButterFly3". Any type needs a matching sprite name in the atlas.
            backSprite.spriteName = "CubeButterFly" + _type;
            backSprite.depth = 15;
            return;
        }
        // A light-power cube returns without touching the sprite at all, so whatever sprite name,
        // depth and scale the Background already had stay in place.
        if (_powerLight)
        {

            return;
        }


        //随机小祸害，只有生成的时候是-1
        if (_cubeRandomIndex < 0)
        {
            // Random.Range with int arguments excludes its upper bound, so this picks 1 to 5 and
            // never 6. Because the result is non-negative, later calls skip this branch and the
            // cube keeps its first roll for life.
            _cubeRandomIndex = UnityEngine.Random.Range(1, 6);
            
        }

        // Every branch puts the sprite at depth 15. All branches except types 1 to 7 also call
        // MakePixelPerfect, though the fixed scale set after the switch replaces the transform
        // scale for every type that reaches it.
        switch (_type)
        {
            // Types 1 to 7 map directly to "Cube1" to "Cube7". They are the only branches that
            // skip MakePixelPerfect.
            case 1:
                backSprite.spriteName = "Cube1";
                backSprite.depth = 15;
                break;
            case 2:
                backSprite.spriteName = "Cube2";
                backSprite.depth = 15;
                break;
            case 3:
                backSprite.spriteName = "Cube3";
                backSprite.depth = 15;
                break;
            case 4:
                backSprite.spriteName = "Cube4";
                backSprite.depth = 15;
                break;
            case 5:
                backSprite.spriteName = "Cube5";
                backSprite.depth = 15;
                break;
            case 6:
                backSprite.spriteName = "Cube6";
                backSprite.depth = 15;
                break;
            case 7:
                backSprite.spriteName = "Cube7";
                backSprite.depth = 15;
                break;

            // Types 765 to 768 all use the bowling sprite, but only 765 is visible. The other
            // three are drawn at alpha 0, and 765 alone is enlarged to a 2x2 tile sprite after the
            // switch.
            case 765:
                backSprite.spriteName = "CubeBowling";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 766:
                backSprite.spriteName = "CubeBowling";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                // Alpha 0 keeps this cell's sprite and depth in place but invisible, leaving the
                // enlarged sprite from type 765 as the only one seen.
                backSprite.alpha = 0f;
                break;
            case 767:
                backSprite.spriteName = "CubeBowling";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                backSprite.alpha = 0f;
                break;
            case 768:
                backSprite.spriteName = "CubeBowling";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                backSprite.alpha = 0f;
                break;

            // Types 769 to 772 repeat the bowling pattern with the pan-base sprite: 769 is visible
            // and later enlarged, while 770 to 772 are hidden with alpha 0.
            case 769:
                backSprite.spriteName = "CubePanBase";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 770:
                backSprite.spriteName = "CubePanBase";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                backSprite.alpha = 0f;
                break;
            case 771:
                backSprite.spriteName = "CubePanBase";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                backSprite.alpha = 0f;
                break;
            case 772:
                backSprite.spriteName = "CubePanBase";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                backSprite.alpha = 0f;
                break;

            // Types 773 to 776 repeat the same pattern with the bear sprite, where only 773 shows
            // and is enlarged after the switch.
            case 773:
                backSprite.spriteName = "CubeBear";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 774:
                backSprite.spriteName = "CubeBear";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                backSprite.alpha = 0f;
                break;
            case 775:
                backSprite.spriteName = "CubeBear";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                backSprite.alpha = 0f;
                break;
            case 776:
                backSprite.spriteName = "CubeBear";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                backSprite.alpha = 0f;
                break;
            case 764:
                backSprite.spriteName = "CubeEggyPot";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;

            // Types 760, 761 and 762 select eggy sprites whose suffix is the type minus 759, so
            // 761 uses "CubeEggy-2".
            case 760:
                backSprite.spriteName = "CubeEggy-1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 761:
                backSprite.spriteName = "CubeEggy-2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 762:
                backSprite.spriteName = "CubeEggy-3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Two different type values share the empty windmill sprite, so the sprite alone
            // cannot tell them apart.
            case 759:
            case 790:
                backSprite.spriteName = "CubeWindmill-empty";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Type 788 uses the universal hat sprite, while 753 to 758 below select hats 1 to 6 by
            // type minus 752, so 755 gives "CubeHat_3".
            case 788:
                backSprite.spriteName = "CubeHat_universal";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 753:
                backSprite.spriteName = "CubeHat_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 754:
                backSprite.spriteName = "CubeHat_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 755:
                backSprite.spriteName = "CubeHat_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 756:
                backSprite.spriteName = "CubeHat_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 757:
                backSprite.spriteName = "CubeHat_5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 758:
                backSprite.spriteName = "CubeHat_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 750 and 751 select the two UFO sprites.
            case 750:
                backSprite.spriteName = "CubeUFO_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 751:
                backSprite.spriteName = "CubeUFO_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 747 to 749 select piggy sprites 1 to 3 by type minus 746.
            case 747:
                backSprite.spriteName = "CubePiggy1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 748:
                backSprite.spriteName = "CubePiggy2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 749:
                backSprite.spriteName = "CubePiggy3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // This is the only branch of the switch that also sets OutputNum, setting it to 1
            // whenever a cube is drawn as the bug type.
            case 27:
                backSprite.spriteName = "CubeBug";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                OutputNum = 1;
                break;
            case 65:
                backSprite.spriteName = "FruitPig";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Enemy sprites run in reverse of their type numbers: 24 gives "CubeEnemy1" and 26
            // gives "CubeEnemy3".
            case 26:
                backSprite.spriteName = "CubeEnemy3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 25:
                backSprite.spriteName = "CubeEnemy2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 24:
                backSprite.spriteName = "CubeEnemy1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 32 to 35 select egg sprites 1 to 4 by type minus 31.
            case 32:
                backSprite.spriteName = "cubeEgg1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 33:
                backSprite.spriteName = "cubeEgg2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 34:
                backSprite.spriteName = "cubeEgg3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 35:
                backSprite.spriteName = "cubeEgg4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Bomb types are spaced 25 apart: 111, 136, 161 and 186. A value between them, such as
            // 112, falls to the default branch and loses its sprite.
            case 111:
                backSprite.spriteName = "CubeBomb1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 136:
                backSprite.spriteName = "CubeBomb2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 161:
                backSprite.spriteName = "CubeBomb3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 186:
                backSprite.spriteName = "CubeBomb5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 60 to 63 select pumpkin sprites 1 to 4 by type minus 59.
            case 60:
                backSprite.spriteName = "cubePumpkin1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 61:
                backSprite.spriteName = "cubePumpkin2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 62:
                backSprite.spriteName = "cubePumpkin3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 63:
                backSprite.spriteName = "cubePumpkin4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 87 to 89 select honey-pot sprites 1 to 3 by type minus 86.
            case 87:
                backSprite.spriteName = "CubeHoneyPot1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 88:
                backSprite.spriteName = "CubeHoneyPot2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 89:
                backSprite.spriteName = "CubeHoneyPot3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 96 to 98 select cloud-wall sprites 1 to 3. Type 96 is the value
            // ChangeToCloudWall assigns.
            case 96:
                backSprite.spriteName = "CloudWall1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 97:
                backSprite.spriteName = "CloudWall2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 98:
                backSprite.spriteName = "CloudWall3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 8 to 12 select mushroom sprites 1 to 5 by type minus 7. Type 8 is the value
            // ChangeToMushroom assigns.
            case 8:
                backSprite.spriteName = "CubeMushroom1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 9:
                backSprite.spriteName = "CubeMushroom2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 10:
                backSprite.spriteName = "CubeMushroom3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 11:
                backSprite.spriteName = "CubeMushroom4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 12:
                backSprite.spriteName = "CubeMushroom5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Flower types 36, 37 and 38 select a stage suffix of 1, 2 and 3, and FlowerCubeType
            // picks the colour variant.
            case 36:
                switch (FlowerCubeType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        // FlowerCubeType values 1 to 6 become part of the name, so FlowerCubeType
                        // 4 with type 36 gives "CubeFlower_4_1".
                        backSprite.spriteName = "CubeFlower_" + FlowerCubeType + "_1";
                        break;
                    default:
                        // Any FlowerCubeType outside 1 to 6, including 0 or a negative value,
                        // falls back to the universal flower sprite at the same stage.
                        backSprite.spriteName = "CubeFlower_universal_1";
                        break;
                }
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 37:
                switch (FlowerCubeType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        backSprite.spriteName = "CubeFlower_" + FlowerCubeType + "_2";
                        break;
                    default:
                        backSprite.spriteName = "CubeFlower_universal_2";
                        break;
                }
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 38:
                switch (FlowerCubeType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        backSprite.spriteName = "CubeFlower_" + FlowerCubeType + "_3";
                        break;
                    default:
                        backSprite.spriteName = "CubeFlower_universal_3";
                        break;
                }
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Type 64 selects the diamond sprite, and types 746 and 745 below select the ball-spot
            // and ball sprites.
            case 64:
                backSprite.spriteName = "CubeDiamond";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;

            case 746:
                backSprite.spriteName = "CubeBallSpot";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 745:
                backSprite.spriteName = "CubeBall";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;


            // Types 717 to 720 select candy-box sprites 1 to 4 by type minus 716.
            case 717:
                backSprite.spriteName = "CubeCandyBox1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 718:
                backSprite.spriteName = "CubeCandyBox2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 719:
                backSprite.spriteName = "CubeCandyBox3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 720:
                backSprite.spriteName = "CubeCandyBox4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 721 to 744 cover six candy pots with four stages each. With n equal to type
            // minus 721, the pot is n / 4 + 1 and the stage is n % 4 + 1. For 730, n is 9, giving
            // pot 3 and stage 2, which is "CubeCandyPot_3_2".
            case 721:
                backSprite.spriteName = "CubeCandyPot_1_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 722:
                backSprite.spriteName = "CubeCandyPot_1_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 723:
                backSprite.spriteName = "CubeCandyPot_1_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 724:
                backSprite.spriteName = "CubeCandyPot_1_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 725:
                backSprite.spriteName = "CubeCandyPot_2_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 726:
                backSprite.spriteName = "CubeCandyPot_2_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 727:
                backSprite.spriteName = "CubeCandyPot_2_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 728:
                backSprite.spriteName = "CubeCandyPot_2_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 729:
                backSprite.spriteName = "CubeCandyPot_3_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 730:
                backSprite.spriteName = "CubeCandyPot_3_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 731:
                backSprite.spriteName = "CubeCandyPot_3_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 732:
                backSprite.spriteName = "CubeCandyPot_3_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 733:
                backSprite.spriteName = "CubeCandyPot_4_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 734:
                backSprite.spriteName = "CubeCandyPot_4_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 735:
                backSprite.spriteName = "CubeCandyPot_4_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 736:
                backSprite.spriteName = "CubeCandyPot_4_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 737:
                backSprite.spriteName = "CubeCandyPot_5_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 738:
                backSprite.spriteName = "CubeCandyPot_5_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 739:
                backSprite.spriteName = "CubeCandyPot_5_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 740:
                backSprite.spriteName = "CubeCandyPot_5_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 741:
                backSprite.spriteName = "CubeCandyPot_6_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 742:
                backSprite.spriteName = "CubeCandyPot_6_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 743:
                backSprite.spriteName = "CubeCandyPot_6_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 744:
                backSprite.spriteName = "CubeCandyPot_6_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;

            // Type 715 selects the soap sprite and type 714 the washer sprite.
            case 715:
                backSprite.spriteName = "CubeSoap";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 714:
                backSprite.spriteName = "CubeWasher";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 780 to 785 select the six normal foam sprites by type minus 779.
            case 780:
                backSprite.spriteName = "CubeFoam_normal_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 781:
                backSprite.spriteName = "CubeFoam_normal_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 782:
                backSprite.spriteName = "CubeFoam_normal_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 783:
                backSprite.spriteName = "CubeFoam_normal_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 784:
                backSprite.spriteName = "CubeFoam_normal_5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 785:
                backSprite.spriteName = "CubeFoam_normal_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 666 to 701 cover six foam groups of six each. With n equal to type minus 666,
            // the group is n / 6 + 1 and the index is n % 6 + 1. For 679, n is 13, giving group 3
            // and index 2, which is "CubeFoam_3_2".
            case 666:
                backSprite.spriteName = "CubeFoam_1_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 667:
                backSprite.spriteName = "CubeFoam_1_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 668:
                backSprite.spriteName = "CubeFoam_1_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 669:
                backSprite.spriteName = "CubeFoam_1_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 670:
                backSprite.spriteName = "CubeFoam_1_5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 671:
                backSprite.spriteName = "CubeFoam_1_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 672:
                backSprite.spriteName = "CubeFoam_2_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 673:
                backSprite.spriteName = "CubeFoam_2_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 674:
                backSprite.spriteName = "CubeFoam_2_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 675:
                backSprite.spriteName = "CubeFoam_2_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 676:
                backSprite.spriteName = "CubeFoam_2_5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 677:
                backSprite.spriteName = "CubeFoam_2_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 678:
                backSprite.spriteName = "CubeFoam_3_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 679:
                backSprite.spriteName = "CubeFoam_3_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 680:
                backSprite.spriteName = "CubeFoam_3_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 681:
                backSprite.spriteName = "CubeFoam_3_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 682:
                backSprite.spriteName = "CubeFoam_3_5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 683:
                backSprite.spriteName = "CubeFoam_3_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 684:
                backSprite.spriteName = "CubeFoam_4_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 685:
                backSprite.spriteName = "CubeFoam_4_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 686:
                backSprite.spriteName = "CubeFoam_4_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 687:
                backSprite.spriteName = "CubeFoam_4_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 688:
                backSprite.spriteName = "CubeFoam_4_5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 689:
                backSprite.spriteName = "CubeFoam_4_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 690:
                backSprite.spriteName = "CubeFoam_5_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 691:
                backSprite.spriteName = "CubeFoam_5_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 692:
                backSprite.spriteName = "CubeFoam_5_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 693:
                backSprite.spriteName = "CubeFoam_5_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 694:
                backSprite.spriteName = "CubeFoam_5_5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 695:
                backSprite.spriteName = "CubeFoam_5_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 696:
                backSprite.spriteName = "CubeFoam_6_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 697:
                backSprite.spriteName = "CubeFoam_6_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 698:
                backSprite.spriteName = "CubeFoam_6_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 699:
                backSprite.spriteName = "CubeFoam_6_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 700:
                backSprite.spriteName = "CubeFoam_6_5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 701:
                backSprite.spriteName = "CubeFoam_6_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            // Types 702 to 707 and 708 to 713 map to two further runs of six fixed-foam sprites,
            // using each sprite name exactly as written in its case.
            case 702:
                backSprite.spriteName = "CubeFoam_Fix1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 703:
                backSprite.spriteName = "CubeFoam_Fix2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 704:
                backSprite.spriteName = "CubeFoam_Fix3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 705:
                backSprite.spriteName = "CubeFoam_Fix4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 706:
                backSprite.spriteName = "CubeFoam_Fix5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 707:
                backSprite.spriteName = "CubeFoam_Fix_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 708:
                backSprite.spriteName = "CubeFoam_Fix2_1";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 709:
                backSprite.spriteName = "CubeFoam_Fix2_2";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 710:
                backSprite.spriteName = "CubeFoam_Fix2_3";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 711:
                backSprite.spriteName = "CubeFoam_Fix2_4";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 712:
                backSprite.spriteName = "CubeFoam_Fix2_5";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;
            case 713:
                backSprite.spriteName = "CubeFoam_Fix2_6";
                backSprite.depth = 15;
                backSprite.MakePixelPerfect();
                break;

            // Any type not listed, including 0 or negative values, destroys the UISprite
            // component. Unity carries out Destroy at the end of the frame, so the scale lines
            // after the switch still run on it. Once the destruction takes effect, the Background
            // object carries no UISprite for later calls to find.
            default:
                Destroy(backSprite);
                break;
        }

        // Every type that reaches this point gets the same fixed 80x80 transform scale, which
        // replaces whatever scale MakePixelPerfect produced for it in the switch.
        backSprite.transform.localScale = new Vector3(80, 80, 1);

        // Only the visible anchor of each 2x2 group is enlarged here. The hidden members (766 to
        // 768, 770 to 772 and 774 to 776) keep the 80x80 scale at alpha 0.
        if (_type == 765 ||
            _type == 769 ||
            _type == 773)
        {
            // The sprite spans two tiles in each direction. With a tile width of 80, the x scale
            // becomes 160.
            backSprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth * 2, GameEngine.GetInstance().tileHeight * 2, 1);
            // Shifting by half a tile in +x and +y moves the doubled sprite's centre to the corner
            // this cell shares with its neighbours in those directions, so it covers that 2x2
            // block. With 80-pixel tiles the shift is 40 on each axis. The shift is added to the
            // current position, so each repeated call with these types moves the sprite again.
            backSprite.transform.localPosition =
            new Vector3(
            backSprite.transform.localPosition.x + GameEngine.GetInstance().tileWidth / 2,
            backSprite.transform.localPosition.y + GameEngine.GetInstance().tileHeight / 2,
            backSprite.transform.localPosition.z);
        }
      
    }


    /// <summary>
    /// Turns the cube into mushroom type 8 unless IsNonCanChangeToMushroom blocks it, in which case
    /// nothing changes and the engine is not notified.
    /// </summary>
    public void ChangeToMushroom()
    {
        if (IsNonCanChangeToMushroom())
        {
            return;
        }
        // Type 8 is the value the SetCubeType switch draws as "CubeMushroom1".
        ChangeCubeType(8);
        // The engine receives this cube's grid coordinates and its GameObject, and the
        // notification comes after the type change.
        GameEngine.GetInstance().NotifyCubeChangeToMushroom(_xCo, _yCo, gameObject);
        // OutputNum is set last, after both the type change and the engine notification.
        OutputNum = 1;
        
    }

    /// <summary>
    /// Unlike ChangeToMushroom, this applies no guard, so any cube it is called on becomes
    /// cloud-wall type 96.
    /// </summary>
    public void ChangeToCloudWall()
    {
        // Type 96 is the value the SetCubeType switch draws as "CloudWall1".
        ChangeCubeType(96);
        // The cloud-wall change reports through the same engine notification that ChangeToMushroom
        // uses, with the same coordinates and GameObject.
        GameEngine.GetInstance().NotifyCubeChangeToMushroom(_xCo, _yCo, gameObject);
        OutputNum = 1;
    }



    /// <summary>
    /// Advances one frame of every active power overlay. Bomb, column and row effects are checked
    /// separately, so a cube with several flags animates all of them in the same call.
    /// </summary>
    public void UpdatePowerAnim()
    {
        // One counter drives all three effects, so they stay in phase and restart together
        // whenever their frame totals line up.
        _powerFrameIndex++;


        if (_powerBomb)
        {
            // The modulo turns the ever-growing counter into a repeating cycle from 0 to the bomb
            // frame total minus 1.
            int bombIndex = _powerFrameIndex % POWER_BOMB_SNIFF_FRAME_TOTAL;
            // The float literal 18f makes the division fractional instead of integer, which would
            // truncate to 0. The scale grows from 70 toward 88 over a cycle, and with a total of
            // 10, index 5 gives 70 + 18 * 5 / 10 = 79.
            _powerBombArrow1.transform.localScale = new Vector3(70 + 18f * bombIndex / POWER_BOMB_SNIFF_FRAME_TOTAL, 70 + 18f * bombIndex / POWER_BOMB_SNIFF_FRAME_TOTAL, 1);
            // Alpha falls as the cycle advances, starting from 1 plus BALL_SPOT_SCALE_TWEEN_TIME
            // and dropping by almost 1 before the index wraps back to 0 and the pulse restarts.
            _powerBombArrow1.alpha = 1 - 1f * bombIndex / POWER_BOMB_SNIFF_FRAME_TOTAL + BALL_SPOT_SCALE_TWEEN_TIME;
        }


        //竖方向
        if (_powerDestroyColum)
        {
            // The column and row effects share POWER_ROW_SNIFF_FRAME_TOTAL, so their cycles have
            // the same length.
            int columIndex = _powerFrameIndex % POWER_ROW_SNIFF_FRAME_TOTAL;

            // The two column arrows move apart along y, one below and one above the centre. Each
            // offset runs from 32 toward 42, so with a total of 10, index 5 places them at -37 and
            // 37.
            _powerColumArrow1.transform.localPosition = new Vector3(_powerColumArrow1.transform.localPosition.x, -(32 + 10f * columIndex / POWER_ROW_SNIFF_FRAME_TOTAL), _powerColumArrow1.transform.localPosition.z);
            _powerColumArrow2.transform.localPosition = new Vector3(_powerColumArrow2.transform.localPosition.x, 32 + 10f * columIndex / POWER_ROW_SNIFF_FRAME_TOTAL, _powerColumArrow2.transform.localPosition.z);
            // Both column arrows fade together using the same formula as the bomb pulse.
            _powerColumArrow1.alpha = 1 - 1f * columIndex / POWER_ROW_SNIFF_FRAME_TOTAL + BALL_SPOT_SCALE_TWEEN_TIME;
            _powerColumArrow2.alpha = 1 - 1f * columIndex / POWER_ROW_SNIFF_FRAME_TOTAL + BALL_SPOT_SCALE_TWEEN_TIME;

        }

        //横方向
        if (_powerDestroyRow)
        {
            // The row cycle uses the same modulo over the shared counter as the column cycle.
            int rowIndex = _powerFrameIndex % POWER_ROW_SNIFF_FRAME_TOTAL;

            // The two row arrows mirror the column motion on the x axis, keeping their own y and
            // z. With a total of 10, index 5 places them at -37 and 37.
            _powerRowArrow1.transform.localPosition = new Vector3(-(32 + 10f * rowIndex / POWER_ROW_SNIFF_FRAME_TOTAL), _powerRowArrow1.transform.localPosition.y, _powerRowArrow1.transform.localPosition.z);
            _powerRowArrow2.transform.localPosition = new Vector3(32 + 10f * rowIndex / POWER_ROW_SNIFF_FRAME_TOTAL, _powerRowArrow2.transform.localPosition.y, _powerRowArrow2.transform.localPosition.z);
            // Both row arrows fade together in step with the row motion.
            _powerRowArrow1.alpha = 1 - 1f * rowIndex / POWER_ROW_SNIFF_FRAME_TOTAL + BALL_SPOT_SCALE_TWEEN_TIME;
            _powerRowArrow2.alpha = 1 - 1f * rowIndex / POWER_ROW_SNIFF_FRAME_TOTAL + BALL_SPOT_SCALE_TWEEN_TIME;

        }
    }

    /// <summary>
    /// Fades the spread-ice overlay once per call. It fades in while muskType is 5 and fades out
    /// otherwise, and the overlay is destroyed when it reaches zero.
    /// </summary>
    public void UpdateSpreadIceAnim()
    {
        // A null sprite means there is no overlay or it has already faded out and been destroyed.
        // Returning here also means setting muskType back to 5 later cannot bring the overlay
        // back.
        if (_spreadIceSprite == null)
        {
            return;
        }
        // Only muskType 5 fades in; any other value, including the 0 set by DisableMuskSpreadIce,
        // fades out.
        if (muskType == 5)
        {
            // Scaling by Time.deltaTime makes the fade depend on elapsed time rather than frame
            // count. With a speed of 2, a full fade takes half a second.
            _spreadIceSprite.alpha += MUSK_ALPHA_SPEED * Time.deltaTime;
            // Alpha is capped at 1 so it stops there while the overlay stays active.
            if (_spreadIceSprite.alpha > 1)
            {
                _spreadIceSprite.alpha = 1;
            }
        }
        else
        {
            // The fade-out step has no lower cap because reaching zero ends the overlay.
            _spreadIceSprite.alpha -= MUSK_ALPHA_SPEED * Time.deltaTime;
            if (_spreadIceSprite.alpha <= 0)
            {
                // Destroy is applied to the sprite's whole GameObject, not just the component.
                Destroy(_spreadIceSprite.gameObject);
                // Clearing the reference makes the null check at the top stop all later work on
                // this overlay.
                _spreadIceSprite = null;
            }
        }
    }

    /// <summary>
    /// Switches off this cube's spread-ice role and asks the engine to spawn a spread-ice bullet
    /// from this cube.
    /// </summary>
    public void DisableMuskSpreadIce()
    {
        // Setting muskType to 0 makes the next UpdateSpreadIceAnim call start fading the overlay
        // out instead of in.
        muskType = 0;
        // SpreadIceDestroyed is set on the shared GameEngine instance, not on this cube, so it is
        // global engine state.
        GameEngine.GetInstance().SpreadIceDestroyed = true;
        // The engine receives both the grid coordinates and the cube's world position, so the
        // bullet can start at the cube's place on screen.
        GameEngine.GetInstance().BirthASpreadIceBulletRandom(_xCo, _yCo, transform.position);
        
    }
}

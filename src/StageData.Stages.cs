/*
 * Picks the layout array for one numbered stage and also leaves eight decoration fields of this
 * StageData describing that same stage. Each call first resets all eight fields to their
 * stageDefault counterparts. A switch over stages 1 to 320 then takes the matching stageNData
 * array and reassigns only the decoration fields for which that stage has its own stageN data. The
 * fields are instance state shared across calls, so they always reflect the stage requested last.
 * A stage number outside 1 to 320 yields null, with every field at its default.
 */
using UnityEngine;

public partial class StageData {

    /// <summary>
    /// Returns the stored stageNData array itself, not a copy, because int[,] is a reference type
    /// and the field is handed back as is. A caller that writes into the result therefore changes
    /// what the next call for that stage returns. The stage number is used only as a case label,
    /// never as an array index, so an out-of-range value cannot throw here; it simply matches no
    /// case.
    /// </summary>
    private int[,] GetStageDataArray(int stage)
	{
		// Stays null when stage matches no case, such as 0, a negative number or 321, and that
		// null is what the method returns. The decoration fields have already been reset by then,
		// so in that case they hold defaults even though no layout was found.
		int[,] stages_data_array = null;

		//装飾オブジェクトの初期状態をセットする
		this._dataArrow = this.stageDefaultArrowData;           //矢印データ
		// No case below 137 touches the border field, so stages 1 to 136 all keep this default.
		// From 137 on, it is replaced only in cases that assign a stageNBorderData, such as 137,
		// 139, 140, 173 and 181.
		this._dataBorder = this.stageDefaultBorderData;         //境界データ
		// The chain field stays at this default for every stage from 1 to 140. From 141 to 320
		// almost every case assigns its own stageNChainData. The exceptions are 228, 276, 310 and
		// 311, which end with this default because nothing after the reset replaces it.
		this._dataChain = this.stageDefaultChainData;           //切れない鎖データ
		// No case in the switch assigns _dataColor. Whichever stage is requested, including one
		// that matches no case, this field ends the call holding stageDefaultColorMuskData.
		this._dataColor = this.stageDefaultColorMuskData;       //色かくすオブジェクトのデータ
		// Mud is the first kind any stage overrides. Stages 11 to 15 each swap in their own
		// stageNMudData, and later stages such as 21, 56, 60 and 141 do the same. A stage without
		// such an assignment, like 16 or 22, ends with this default.
		this._dataMud = this.stageDefaultMudData;               //泥のデータ
		// The Pao field is first overridden at stage 16. Stages 16, 17, 18, 20, 23, 33, 42 and 54
		// are the early cases that assign a stageNPaoData, and every stage between them keeps this
		// default.
		this._dataPao = this.stageDefaultPaoData;               //Ｐｒｅｓｅｎｔオブジェクトのデータ
		// Sand stays at this default through stage 200. Stage 201 is the first case that assigns a
		// stageNSandData, and after that only some stages replace it, for example 202, 203, 204,
		// 210 and 310.
		this._dataSand = this.stageDefaultSandData;             //砂のデータ
		// The Volution field keeps this default up to stage 54. Stage 55 is the first case that
		// assigns a stageNVolutionData, followed by 58, 67, 69, 76 and others. Every stage without
		// such an assignment ends with this default.
		this._dataVolution = this.stageDefaultVolutionData;     //進化した者データ

        // Each case matches one exact stage number and sets stages_data_array to the field with
        // the same number. It then reassigns zero or more decoration fields before break. Within a
        // case each field is assigned at most once, so the order of those assignments does not
        // change the final state. There is no default label, so an unmatched number goes straight
        // to the return with the array still null.
        switch (stage)
        {
            // Stages 1 to 10 assign only their layout array and no decoration field, so after any
            // of them all eight fields hold the reset defaults. For example, a call with 4 returns
            // stage4Data and leaves _dataMud at stageDefaultMudData.
            case (1):

                //ステージ１

                stages_data_array = stage1Data;
                // C# does not allow a case with statements to fall through into the next label, so
                // every case ends in break. The break jumps to the return with stages_data_array
                // already set.
                break;
            case (2):

                //ステージ２

                stages_data_array = stage2Data;

                break;
            case (3):

                //ステージ３

                stages_data_array = stage3Data;
                break;
            case (4):

                //ステージ４

                stages_data_array = stage4Data;
                break;

            case (5):

                //ステージ５

                stages_data_array = stage5Data;
                break;
            case (6):

                //ステージ６

                stages_data_array = stage6Data;
                break;

            case (7):

                //ステージ７

                stages_data_array = stage7Data;
                break;

            case (8):

                //ステージ８

                stages_data_array = stage8Data;
                break;

            case (9):

                //ステージ９

                stages_data_array = stage9Data;
                break;

            case (10):

                //ステージ１０

                stages_data_array = stage10Data;

                break;

            // Stage 11 starts a run, through stage 15, in which each stage replaces only the mud
            // field. Every other decoration field keeps the value the reset gave it.
            case (11):

                //ステージ１１

                stages_data_array = stage11Data;

                // Overwrites the stageDefaultMudData placed by the reset. The reset runs on every
                // call, so requesting stage 10 after stage 11 brings the default back rather than
                // carrying stage11MudData forward.
                this._dataMud = this.stage11MudData;

                break;

            case (12):

                //ステージ１２

                stages_data_array = stage12Data;

                // Stage 12 also replaces only mud. Going from 11 to 12 changes only which stage's
                // mud data the field holds; the other seven fields are defaults both times.
                this._dataMud = this.stage12MudData;

                break;

            case (13):

                //ステージ１３

                stages_data_array = stage13Data;

                this._dataMud = this.stage13MudData;

                break;

            case (14):

                //ステージ１４

                stages_data_array = stage14Data;

                this._dataMud = this.stage14MudData;

                break;
            // Stage 15 is the last of the mud-only run. Stage 16 replaces the Pao field instead,
            // so a call for 16 ends with mud back at its default and Pao replaced.
            case (15):

                //ステージ１５

                stages_data_array = stage15Data;

                this._dataMud = this.stage15MudData;

                break;
            case (16):
                //ステージ１６

                stages_data_array = stage16Data;

                // Replaces the Pao default for stage 16. For 17, 18 and 20 as well, this is the
                // only decoration override in the case.
                this._dataPao = this.stage16PaoData;

                break;
            case (17):
                //ステージ１７

                stages_data_array = stage17Data;
                this._dataPao = this.stage17PaoData;


                break;
            case (18):

                //ステージ１８

                stages_data_array = stage18Data;
                this._dataPao = this.stage18PaoData;

                break;

            // Stage 19 overrides nothing, even though 18 and 20 both replace the Pao field, so
            // here _dataPao holds stageDefaultPaoData after the call. Calling 18 and then 19 shows
            // this: the reset drops stage18PaoData before case 19 runs.
            case (19):

                //ステージ１９

                stages_data_array = stage19Data;

                break;

            case (20):

                //ステージ２０

                stages_data_array = stage20Data;
                // Stage 20 returns to a Pao override of its own, after stage 19 used the default.
                this._dataPao = this.stage20PaoData;

                break;

                //ステージ２１

            case (21):

                // The stage comment sits above the case label, but these statements still belong
                // to case 21. They set stage21Data and the stage's own mud, because a comment's
                // position does not change which label a statement follows.
                stages_data_array = stage21Data;

                this._dataMud = this.stage21MudData;
                break;

            // Among stages 22 to 32, only 23 replaces a decoration field, the Pao one. Stage 22
            // and stages 24 through 32 assign nothing but their layout arrays.
            case (22):

                //ステージ２２

                stages_data_array = stage22Data;

                break;

            case (23):

                //ステージ２３

                stages_data_array = stage23Data;

                // Stage 23 replaces only Pao. Stages 22 and 24 on either side end with the Pao
                // default, because neither case assigns it.
                this._dataPao = this.stage23PaoData;

                break;


            case (24):

                //ステージ２４

                stages_data_array = stage24Data;

                break;

            case (25):

                //ステージ２５

                stages_data_array = stage25Data;
                break;

            case (26):

                //ステージ２６

                stages_data_array = stage26Data;

                break;

            case (27):

                //ステージ２７

                stages_data_array = stage27Data;
                break;
            case (28):

                //ステージ２８

                stages_data_array = stage28Data;
                break;

            case (29):

                //ステージ２９

                stages_data_array = stage29Data;

                break;

            case (30):

                //ステージ３０

                stages_data_array = stage30Data;

                break;


            case (31):

                //ステージ３１

                stages_data_array = stage31Data;


                break;

            case (32):

                //ステージ３２

                stages_data_array = stage32Data;

                break;

            case (33):

                //ステージ３３

                stages_data_array = stage33Data;

                // Stage 33 replaces only Pao. Stages 34 to 41 that follow assign nothing but their
                // layout arrays.
                this._dataPao = this.stage33PaoData;

                break;

            case (34):

                //ステージ３４

                stages_data_array = stage34Data;
                break;

            case (35):

                //ステージ３５

                stages_data_array = stage35Data;
                break;

            case (36):

                //ステージ３６

                stages_data_array = stage36Data;

                break;

            case (37):

                //ステージ３７

                stages_data_array = stage37Data;

                break;

            case (38):

                //ステージ３８

                stages_data_array = stage38Data;
                break;

            case (39):

                //ステージ３９

                stages_data_array = stage39Data;
                break;

            case (40):

                //ステージ４０

                stages_data_array = stage40Data;
                break;

            case (41):

                //ステージ４１

                stages_data_array = stage41Data;

                break;

            case (42):

                //ステージ４２

                stages_data_array = stage42Data;

                // Stage 42 replaces only Pao. Stages 43 to 53 after it override nothing, so 54 is
                // the next stage with its own decoration data.
                this._dataPao = this.stage42PaoData;
                break;

            case (43):

                //ステージ４３

                stages_data_array = stage43Data;

                break;

            case (44):

                //ステージ４４

                stages_data_array = stage44Data;

                break;

            case (45):

                //ステージ４５

                stages_data_array = stage45Data;

                break;

            case (46):

                //ステージ４６

                stages_data_array = stage46Data;

                break;

            case (47):

                //ステージ４７

                stages_data_array = stage47Data;

                break;

            case (48):

                //ステージ４８

                stages_data_array = stage48Data;

                break;

            case (49):

                //ステージ４９

                stages_data_array = stage49Data;

                break;

            case (50):

                //ステージ５０

                stages_data_array = stage50Data;

                break;

            case (51):

                //ステージ５１

                stages_data_array = stage51Data;

                break;

            case (52):

                //ステージ５２

                stages_data_array = stage52Data;

                break;

            case (53):

                //ステージ５３

                stages_data_array = stage53Data;

                break;

            // Stage 54 sets its own Pao data and nothing else. The next case, 55, is the first to
            // use the Volution field.
            case (54):

                //ステージ５４

                stages_data_array = stage54Data;

                //ぱおセットを配置する

                this._dataPao = this.stage54PaoData;

                break;

            // This is the first case that replaces the Volution field, and it touches no other
            // decoration field. A call for 55 ends with stage55VolutionData and the other seven
            // fields at defaults.
            case (55):

                //ステージ５５

                stages_data_array = stage55Data;

                //進化した者を配置する

                this._dataVolution = this.stage55VolutionData;
                
                break;


            // Stage 56 replaces mud only. Stage 57 after it overrides nothing, so loading 57 next
            // returns mud to stageDefaultMudData.
            case (56):

                //ステージ５６

                stages_data_array = stage56Data;

                //泥を配置する

                this._dataMud = this.stage56MudData;

                break;

            case (57):

                //ステージ５７

                stages_data_array = stage57Data;

                break;

            // Stage 58 replaces only the Volution field. Stage 59 overrides nothing, and stage 60
            // goes back to a mud override.
            case (58):

                //ステージ５８

                stages_data_array = stage58Data;

                //進化したものを配置する

                this._dataVolution = this.stage58VolutionData;

                break;

            case (59):

                //ステージ５９

                stages_data_array = stage59Data;

                break;
            case (60):

                //ステージ６０

                stages_data_array = stage60Data;

                //泥を配置する

                this._dataMud = this.stage60MudData;

                break;
            case (61):

                //ステージ６１

                stages_data_array = stage61Data;

                break;

            case (62):

                //ステージ６２

                stages_data_array = stage62Data;

                //泥
                this._dataMud = this.stage62MudData;

                break;

            case (63):

                //ステージ６３

                stages_data_array = stage63Data;

                //泥を配置する
                this._dataMud = this.stage63MudData;

                break;


            case (64):

                //ステージ６４

                stages_data_array = stage64Data;


                break;

            case (65):

                //ステージ６５

                stages_data_array = stage65Data;


                break;

            case (66):

                //ステージ６６

                stages_data_array = stage66Data;

                //泥を配置する

                this._dataMud = this.stage66MudData;

                break;

            case (67):

                //ステージ６７

                stages_data_array = stage67Data;

                //進化した者を配置する

                this._dataVolution = this.stage67VolutionData;
                break;

            case (68):
                //ステージ６８

                stages_data_array = stage68Data;
                break;

            // Stage 69 is the first case to replace two decoration fields at once, Volution and
            // mud. The two assignments touch different fields, so swapping their order gives the
            // same state: stage69VolutionData and stage69MudData, with the other six fields at
            // defaults.
            case (69):

                //ステージ６９

                stages_data_array = stage69Data;

                //進化した者を配置する

                this._dataVolution = this.stage69VolutionData;

                //泥
                this._dataMud = this.stage69MudData;

                break;

            case (70):

                //ステージ７０

                stages_data_array = stage70Data;

                break;


            case (71):

                //ステージ７１

                stages_data_array = stage71Data;

                //ぱおセットを配置する

                this._dataPao = this.stage71PaoData;

                break;


            case (72):

                //ステージ７２

                stages_data_array = stage72Data;

                //泥を配置する
                this._dataMud = this.stage72MudData;

                break;

            case (73):

                //ステージ７３

                stages_data_array = stage73Data;

                break;

            case (74):

                //ステージ７４

                stages_data_array = stage74Data;

                break;

            case (75):

                //ステージ７５

                stages_data_array = stage75Data;

                //泥を配置する

                this._dataMud = this.stage75MudData;

                break;

            // Stage 76 pairs Volution with mud as 69 does. Stages 79, 81, 94, 97 and 119 use the
            // same pair, while 77 and 78 replace Volution alone.
            case (76):

                //ステージ７６

                stages_data_array = stage76Data;

                //進化した者を配置する

                this._dataVolution = this.stage76VolutionData;

                //泥を配置する

                this._dataMud = this.stage76MudData;
                break;

            case (77):

                //ステージ７７

                stages_data_array = stage77Data;

                //進化した者を配置する

                this._dataVolution = this.stage77VolutionData;

                break;

            case (78):

                //ステージ７８

                stages_data_array = stage78Data;

                //進化した者を配置する

                this._dataVolution = this.stage78VolutionData;

                break;


            // Stage 79 sets both Volution and mud. Stage 80 right after it overrides nothing, so
            // calling 79 and then 80 returns both fields to their defaults through the reset.
            case (79):

                //ステージ７９

                stages_data_array = stage79Data;

                //進化した者を配置する

                this._dataVolution = this.stage79VolutionData;

                //泥を配置する

                this._dataMud = this.stage79MudData;

                break;

            case (80):

                //ステージ８０

                stages_data_array = stage80Data;


                break;

            // Stage 81 sets Volution and mud. Stages 82 to 86 that follow override nothing.
            case (81):

                //ステージ８１

                stages_data_array = stage81Data;

                //進化した者を配置する

                this._dataVolution = this.stage81VolutionData;

                //泥を配置する

                this._dataMud = this.stage81MudData;

                break;

            case (82):

                //ステージ８２

                stages_data_array = stage82Data;

                break;

            case (83):

                //ステージ８３

                stages_data_array = stage83Data;

                break;

            case (84):

                //ステージ８４

                stages_data_array = stage84Data;

                break;

            case (85):

                //ステージ８５

                stages_data_array = stage85Data;

                break;

            case (86):

                //ステージ８６

                stages_data_array = stage86Data;

                break;


            case (87):

                //ステージ８７

                stages_data_array = stage87Data;

                //進化した者を配置する

                this._dataVolution = this.stage87VolutionData;

                break;

            case (88):

                //ステージ８８

                stages_data_array = stage88Data;

                break;


            case (89):

                //ステージ８９

                stages_data_array = stage89Data;

                break;
            case (90):

                //ステージ９０

                stages_data_array = stage90Data;

                break;

            case (91):

                //ステージ９１

                stages_data_array = stage91Data;

                break;

            case (92):

                //ステージ９２

                stages_data_array = stage92Data;

                break;

            case (93):

                //ステージ９３

                stages_data_array = stage93Data;

                break;


            // Stage 94 replaces Volution and mud. Stages 95 and 96 after it override nothing.
            case (94):

                //ステージ９４

                stages_data_array = stage94Data;

                //進化した者を配置する

                this._dataVolution = this.stage94VolutionData;

                //泥を配置する

                this._dataMud = this.stage94MudData;

                break;

            case (95):

                //ステージ９５

                stages_data_array = stage95Data;

                break;

            case (96):

                //ステージ９６

                stages_data_array = stage96Data;

                break;

            // Stage 97 replaces Volution and mud, 98 replaces nothing, and 99 replaces only mud.
            // Moving from 97 to 99 therefore keeps a stage-specific mud but returns Volution to
            // stageDefaultVolutionData.
            case (97):

                //ステージ９７

                stages_data_array = stage97Data;
                //進化した者を配置する

                this._dataVolution = this.stage97VolutionData;

                //泥を配置する

                this._dataMud = this.stage97MudData;

                break;

            case (98):

                //ステージ９８

                stages_data_array = stage98Data;

                break;

            case (99):

                //ステージ９９

                stages_data_array = stage99Data;
                //泥を配置する
                this._dataMud = this.stage99MudData;

                break;

            case (100):

                //ステージ１００

                stages_data_array = stage100Data;

                break;


            case (101):

                //ステージ１０１

                stages_data_array = stage101Data;

                break;


            case (102):

                //ステージ１０２

                stages_data_array = stage102Data;

                break;

            case (103):

                //ステージ１０３

                stages_data_array = stage103Data;

                break;

            case (104):

                //ステージ１０４

                stages_data_array = stage104Data;

                break;

            case (105):

                //ステージ１０５

                stages_data_array = stage105Data;


                break;

            case (106):

                //ステージ１０６

                stages_data_array = stage106Data;

                //泥を配置する
                this._dataMud = this.stage106MudData;

                break;

            case (107):

                //ステージ１０７

                stages_data_array = stage107Data;

                break;

            case (108):

                //ステージ１０８

                stages_data_array = stage108Data;

                break;

            case (109):

                //ステージ１０９

                stages_data_array = stage109Data;

                break;

            case (110):

                //ステージ１１０

                stages_data_array = stage110Data;

                break;

            case (111):

                //ステージ１１１

                stages_data_array = stage111Data;

                break;


            case (112):

                //ステージ１１２

                stages_data_array = stage112Data;



                break;

            case (113):

                //ステージ１１３

                stages_data_array = stage113Data;

                break;

            case (114):

                //ステージ１１４

                stages_data_array = stage114Data;

                //泥を配置する

                this._dataMud = this.stage114MudData;

                break;

            case (115):

                //ステージ１１５

                stages_data_array = stage115Data;
                break;

            case (116):

                //ステージ１１６

                stages_data_array = stage116Data;

                break;

            // Stage 117 replaces only Volution. Stage 118 overrides nothing, and stage 119
            // replaces both Volution and mud.
            case (117):

                //ステージ１１７

                stages_data_array = stage117Data;

                //進化した者を配置する

                this._dataVolution = this.stage117VolutionData;
                break;

            case (118):

                //ステージ１１８

                stages_data_array = stage118Data;

                break;

            // Stage 119 assigns Volution before mud. The two are independent fields, so the result
            // is the same in either order.
            case (119):

                //ステージ１１９

                stages_data_array = stage119Data;

                //進化した者を配置する

                this._dataVolution = this.stage119VolutionData;

                //泥を配置する
                this._dataMud = this.stage119MudData;

                break;

            case (120):

                //ステージ１２０

                stages_data_array = stage120Data;

                break;

            case (121):

                //ステージ１２１

                stages_data_array = stage121Data;

                break;

            case (122):

                //ステージ１２２

                stages_data_array = stage122Data;

                //泥を配置する
                this._dataMud = this.stage122MudData;

                // Stage 122 replaces only mud. Its neighbours 121 and 123 override nothing and end
                // with the mud default.
                break;

            case (123):

                //ステージ１２３

                stages_data_array = stage123Data;

                break;

            case (124):

                //ステージ１２４

                stages_data_array = stage124Data;

                //泥を配置する

                this._dataMud = this.stage124MudData;

                break;

            case (125):

                //ステージ１２５

                stages_data_array = stage125Data;

                break;

            case (126):

                //ステージ１２６

                stages_data_array = stage126Data;

                break;

            case (127):

                //ステージ１２７

                stages_data_array = stage127Data;

                break;

            case (128):

                //ステージ１２８

                stages_data_array = stage128Data;

                //泥を配置する

                this._dataMud = this.stage128MudData;

                break;

            // Stage 129 replaces Pao and sits between 128 and 130, which each replace mud. A call
            // for 129 therefore ends with mud at its default and Pao stage-specific.
            case (129):

                //ステージ１２９

                stages_data_array = stage129Data;

                //ぱおセットを配置する

                this._dataPao = this.stage129PaoData;

                break;

            case (130):

                //ステージ１３０

                stages_data_array = stage130Data;

                //泥を配置する

                this._dataMud = this.stage130MudData;

                // Stage 130 replaces only mud, and so does 131 next. Switching between them
                // changes only which mud data is held.
                break;

            case (131):

                //ステージ１３１

                stages_data_array = stage131Data;

                //泥を配置する
                this._dataMud = this.stage131MudData;


                break;

            case (132):

                //ステージ１３２

                stages_data_array = stage132Data;

                //ぱおセットを配置する

                this._dataPao = this.stage132PaoData;

                break;
            case (133):

                //ステージ１３３

                stages_data_array = stage133Data;

                break;


            // Stages 134 and 135 each replace only Pao. Stage 136 overrides nothing.
            case (134):

                //ステージ１３４

                stages_data_array = stage134Data;

                //ぱおセットを配置する
                this._dataPao = this.stage134PaoData;

                break;


            case (135):

                //ステージ１３５

                stages_data_array = stage135Data;

                //ぱおセットを配置する
                this._dataPao = this.stage135PaoData;

                break;

            case (136):

                //ステージ１３６

                stages_data_array = stage136Data;

                break;

            // This is the first case that replaces the border field. No earlier stage assigns a
            // stageNBorderData, so stages 1 to 136 all run with stageDefaultBorderData.
            case (137):

                //ステージ１３７

                stages_data_array = stage137Data;

                //境界を配置する
                this._dataBorder = this.stage137BorderData;

                break;

            case (138):

                //ステージ１３８

                stages_data_array = stage138Data;

                //泥を配置する
                this._dataMud = this.stage138MudData;

                break;


            // Stage 139 combines Volution with border. Stage 138 replaces only mud and stage 140
            // replaces border and Pao. So across 138, 139 and 140 the border field goes from
            // default to stage139BorderData and then to stage140BorderData.
            case (139):

                //ステージ１３９

                stages_data_array = stage139Data;

                //進化した者を配置する

                this._dataVolution = this.stage139VolutionData;


                //境界セットを配置する

                this._dataBorder = this.stage139BorderData;

                break;

            // Stage 140 replaces border and Pao. It is the last case before the chain field starts
            // being overridden, at 141.
            case (140):

                //ステージ１４０

                stages_data_array = stage140Data;

                //境界セットを配置する

                this._dataBorder = this.stage140BorderData;

                //ぱおセットを配置する

                this._dataPao = this.stage140PaoData;

                break;


            // Stage 141 is the first case to replace three decoration fields: arrow, mud and
            // chain. It is also the first to touch arrow or chain at all. Border, color, Pao, sand
            // and Volution stay at their defaults.
            case (141):

                //ステージ１４１

                stages_data_array = stage141Data;

                //矢印を配置する
                this._dataArrow = this.stage141ArrowData;

                //泥を配置する

                this._dataMud = this.stage141MudData;

                //切れない鎖を配置する

                this._dataChain = this.stage141ChainData;

                break;

            // From here on, most cases set their own chain data. Stage 142 sets only that, so
            // after stage 141 the arrow and mud fields return to defaults.
            case (142):

                //ステージ１４２

                stages_data_array = stage142Data;

                //切れない鎖を配置する

                this._dataChain = this.stage142ChainData;

                break;

            case (143):

                //ステージ１４３

                stages_data_array = stage143Data;

                //ぱおセットを配置する

                this._dataPao = this.stage143PaoData;

                //切れない鎖を配置する

                this._dataChain = this.stage143ChainData;

                break;

            case (144):

                //ステージ１４４

                stages_data_array = stage144Data;


                //切れない鎖を配置する

                this._dataChain = this.stage144ChainData;

                break;

            // Stage 145 replaces Volution, Pao and chain. When it follows 144, which set only
            // chain, Volution and Pao go from default to stage-specific, and chain moves from
            // stage144ChainData to stage145ChainData.
            case (145):

                //ステージ１４５

                stages_data_array = stage145Data;

                //進化した者を配置する

                this._dataVolution = this.stage145VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage145PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage145ChainData;

                break;


            case (146):

                //ステージ１４６

                stages_data_array = stage146Data;

                //進化した者を配置する

                this._dataVolution = this.stage146VolutionData;

                //切れない鎖を配置する

                this._dataChain = this.stage146ChainData;

                break;

            case (147):

                //ステージ１４７

                stages_data_array = stage147Data;

                //進化した者を配置する

                this._dataVolution = this.stage147VolutionData;

                //切れない鎖を配置する

                this._dataChain = this.stage147ChainData;

                break;

            case (148):

                //ステージ１４８

                stages_data_array = stage148Data;

                //泥を配置する

                this._dataMud = this.stage148MudData;

                //切れない鎖を配置する

                this._dataChain = this.stage148ChainData;

                break;

            // Stage 149 replaces Volution and chain. Moving to 150, which sets Pao and chain,
            // returns Volution to its default and makes Pao stage-specific.
            case (149):

                //ステージ１４９

                stages_data_array = stage149Data;

                //進化した者を配置する

                this._dataVolution = this.stage149VolutionData;

                //切れない鎖を配置する

                this._dataChain = this.stage149ChainData;

                break;

            case (150):

                //ステージ１５０

                stages_data_array = stage150Data;


                //ぱおセットを配置する

                this._dataPao = this.stage150PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage150ChainData;

                break;

            case (151):

                //ステージ１５１

                stages_data_array = stage151Data;

                //進化した者を配置する

                this._dataVolution = this.stage151VolutionData;

                //切れない鎖を配置する

                this._dataChain = this.stage151ChainData;

                break;

            case (152):
                //ステージ１５２

                stages_data_array = stage152Data;

                //泥を配置する

                this._dataMud = this.stage152MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage152ChainData;

                break;

            // Stage 153 sets chain alone. Every other decoration field is at its default for this
            // stage.
            case (153):

                //ステージ１５３

                stages_data_array = stage153Data;

                //切れない鎖を配置する

                this._dataChain = this.stage153ChainData;

                break;

            case (154):

                //ステージ１５４

                stages_data_array = stage154Data;


                //進化した者を配置する

                this._dataVolution = this.stage154VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage154PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage154ChainData;

                break;

            case (155):

                //ステージ１５５

                stages_data_array = stage155Data;

                //切れない鎖を配置する

                this._dataChain = this.stage155ChainData;

                break;

            case (156):

                //ステージ１５６

                stages_data_array = stage156Data;

                //泥を配置する

                this._dataMud = this.stage156MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage156ChainData;

                break;

            case (157):

                //ステージ１５７

                stages_data_array = stage157Data;

                //切れない鎖を配置する

                this._dataChain = this.stage157ChainData;

                break;

            case (158):

                //ステージ１５８

                stages_data_array = stage158Data;


                //ぱおセットを配置する

                this._dataPao = this.stage158PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage158ChainData;

                break;

            case (159):

                //ステージ１５９

                stages_data_array = stage159Data;

                //切れない鎖を配置する

                this._dataChain = this.stage159ChainData;

                break;

            // Stage 160 replaces mud and chain. Stage 161 next adds Volution to those same two.
            case (160):

                //ステージ１６０

                stages_data_array = stage160Data;
                //泥を配置する

                this._dataMud = this.stage160MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage160ChainData;

                break;

            // This stage's mud line carries a different label comment, but it assigns the same
            // _dataMud field as other mud cases. Together with Volution and chain, the case
            // replaces three fields.
            case (161):

                //ステージ１６１

                stages_data_array = stage161Data;

                //進化した者を配置する

                this._dataVolution = this.stage161VolutionData;

                //泥セットを配置する

                this._dataMud = this.stage161MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage161ChainData;

                break;

            case (162):

                //ステージ１６２

                stages_data_array = stage162Data;

                //切れない鎖を配置する

                this._dataChain = this.stage162ChainData;

                break;

            case (163):

                //ステージ１６３

                stages_data_array = stage163Data;


                //進化した者を配置する

                this._dataVolution = this.stage163VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage163PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage163ChainData;

                break;

            // Stage 164 replaces Volution, mud and chain. Stage 165 next keeps Volution and chain
            // but not mud, so mud reverts to its default.
            case (164):

                //ステージ１６４

                stages_data_array = stage164Data;

                //進化した者を配置する

                this._dataVolution = this.stage164VolutionData;

                //泥を配置する

                this._dataMud = this.stage164MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage164ChainData;

                break;

            case (165):

                //ステージ１６５

                stages_data_array = stage165Data;

                //進化した者を配置する

                this._dataVolution = this.stage165VolutionData;

                //切れない鎖を配置する

                this._dataChain = this.stage165ChainData;

                break;

            case (166):

                //ステージ１６６

                stages_data_array = stage166Data;

                //進化した者を配置する

                this._dataVolution = this.stage166VolutionData;

                //切れない鎖を配置する

                this._dataChain = this.stage166ChainData;

                break;

            case (167):

                //ステージ１６７

                stages_data_array = stage167Data;

                //切れない鎖を配置する

                this._dataChain = this.stage167ChainData;

                break;

            case (168):

                //ステージ１６８

                stages_data_array = stage168Data;

                //泥を配置する

                this._dataMud = this.stage168MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage168ChainData;

                break;

            case (169):

                //ステージ１６９

                stages_data_array = stage169Data;

                //切れない鎖を配置する

                this._dataChain = this.stage169ChainData;

                break;

            case (170):

                //ステージ１７０

                stages_data_array = stage170Data;
              

                //切れない鎖を配置する

                this._dataChain = this.stage170ChainData;

                break;

            // Stage 171 replaces four fields: arrow, Volution, Pao and chain. Border, color, mud
            // and sand stay at defaults. Stages 174, 186 and 312 use the same four kinds.
            case (171):

                //ステージ１７１

                stages_data_array = stage171Data;

                //矢印を配置する

                this._dataArrow = this.stage171ArrowData;

                //進化した者を配置する

                this._dataVolution = this.stage171VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage171PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage171ChainData;

                break;

            case (172):

                //ステージ１７２

                stages_data_array = stage172Data;


                //進化した者を配置する

                this._dataVolution = this.stage172VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage172ChainData;

                break;

            // Stage 173 replaces five fields: border, Volution, mud, Pao and chain. Traced: the
            // reset sets all eight to defaults, and this case sets stages_data_array to
            // stage173Data and overwrites those five. Only arrow, color and sand still hold
            // stageDefault values when stage173Data is returned.
            case (173):

                //ステージ１７３

                stages_data_array = stage173Data;

                //境界を配置する

                this._dataBorder = this.stage173BorderData;

                //進化した者を配置する

                this._dataVolution = this.stage173VolutionData;

                //泥を配置する

                this._dataMud = this.stage173MudData;

                //ぱおセットを配置する

                this._dataPao = this.stage173PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage173ChainData;

                break;

            // Stage 174 sets arrow, Volution, Pao and chain. Stage 175 after it sets only Volution
            // and chain, so loading 174 and then 175 returns arrow and Pao to defaults.
            case (174):

                //ステージ１７４

                stages_data_array = stage174Data;

                //矢印を配置する

                this._dataArrow = this.stage174ArrowData;

                //進化した者を配置する

                this._dataVolution = this.stage174VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage174PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage174ChainData;

                break;

            case (175):

                //ステージ１７５

                stages_data_array = stage175Data;


                //進化した者を配置する

                this._dataVolution = this.stage175VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage175ChainData;

                break;

            case (176):

                //ステージ１７６

                stages_data_array = stage176Data;

                //進化した者を配置する

                this._dataVolution = this.stage176VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage176ChainData;

                break;

            case (177):

                //ステージ１７７

                stages_data_array = stage177Data;

                //切れない鎖を配置する

                this._dataChain = this.stage177ChainData;

                break;

            case (178):

                //ステージ１７８

                stages_data_array = stage178Data;


                //ぱおセットを配置する

                this._dataPao = this.stage178PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage178ChainData;

                break;

            case (179):

                //ステージ１７９

                stages_data_array = stage179Data;

                //切れない鎖を配置する

                this._dataChain = this.stage179ChainData;

                break;

            case (180):

                //ステージ１８０

                stages_data_array = stage180Data;
             

                //切れない鎖を配置する

                this._dataChain = this.stage180ChainData;

                break;

            // Stage 181 replaces border, mud and chain. Volution stays at its default here,
            // although 182 and 183 both replace it.
            case (181):

                //ステージ１８１

                stages_data_array = stage181Data;

                //境界を配置する

                this._dataBorder = this.stage181BorderData;


                //泥を配置する

                this._dataMud = this.stage181MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage181ChainData;

                break;

            case (182):

                //ステージ１８２

                stages_data_array = stage182Data;

                //矢印を配置する

                this._dataArrow = this.stage182ArrowData;

                //進化した者を配置する

                this._dataVolution = this.stage182VolutionData;



                //切れない鎖を配置する

                this._dataChain = this.stage182ChainData;

                break;

            case (183):

                //ステージ１８３

                stages_data_array = stage183Data;

                //進化した者を配置する

                this._dataVolution = this.stage183VolutionData;

                //泥を配置する

                this._dataMud = this.stage183MudData;



                //切れない鎖を配置する

                this._dataChain = this.stage183ChainData;

                break;

            // Stage 184 replaces mud and chain. Stage 185 keeps those two kinds and adds Volution.
            case (184):

                //ステージ１８４

                stages_data_array = stage184Data;


                //泥を配置する

                this._dataMud = this.stage184MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage184ChainData;

                break;

            case (185):

                //ステージ１８５

                stages_data_array = stage185Data;

                //進化した者を配置する

                this._dataVolution = this.stage185VolutionData;

                //泥を配置する

                this._dataMud = this.stage185MudData;



                //切れない鎖を配置する

                this._dataChain = this.stage185ChainData;

                break;

            case (186):

                //ステージ１８６

                stages_data_array = stage186Data;


                //矢印を配置する

                this._dataArrow = this.stage186ArrowData;

                //進化した者を配置する

                this._dataVolution = this.stage186VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage186PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage186ChainData;

                break;

            case (187):

                //ステージ１８７

                stages_data_array = stage187Data;


                //切れない鎖を配置する

                this._dataChain = this.stage187ChainData;

                break;

            case (188):

                //ステージ１８８

                stages_data_array = stage188Data;


                //進化した者を配置する

                this._dataVolution = this.stage188VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage188ChainData;

                break;

            case (189):

                //ステージ１８９

                stages_data_array = stage189Data;

                //切れない鎖を配置する

                this._dataChain = this.stage189ChainData;

                break;

            // Stage 190 replaces arrow, border, mud and chain. None of these assignments depends
            // on another, so their order within the case makes no difference.
            case (190):

                //ステージ１９０

                stages_data_array = stage190Data;

                //矢印を配置する

                this._dataArrow = this.stage190ArrowData;

                //境界を配置する

                this._dataBorder = this.stage190BorderData;


                //泥を配置する

                this._dataMud = this.stage190MudData;



                //切れない鎖を配置する

                this._dataChain = this.stage190ChainData;

                break;

            case (191):

                //ステージ１９１

                stages_data_array = stage191Data;

                //泥を配置する

                this._dataMud = this.stage191MudData;


                //ぱおセットを配置する

                this._dataPao = this.stage191PaoData;



                //切れない鎖を配置する

                this._dataChain = this.stage191ChainData;

                break;

            // Stage 192 replaces arrow, Volution and chain. Stage 193 next drops the arrow
            // override, so arrow returns to stageDefaultArrowData.
            case (192):

                //ステージ１９２

                stages_data_array = stage192Data;

                //矢印を配置する

                this._dataArrow = this.stage192ArrowData;

                //進化した者を配置する

                this._dataVolution = this.stage192VolutionData;



                //切れない鎖を配置する

                this._dataChain = this.stage192ChainData;

                break;

            case (193):

                //ステージ１９３

                stages_data_array = stage193Data;


                //進化した者を配置する

                this._dataVolution = this.stage193VolutionData;



                //切れない鎖を配置する

                this._dataChain = this.stage193ChainData;

                break;

            case (194):

                //ステージ１９４

                stages_data_array = stage194Data;

                //進化した者を配置する

                this._dataVolution = this.stage194VolutionData;


                //矢印を配置する

                this._dataArrow = this.stage194ArrowData;

                //ぱおセットを配置する

                this._dataPao = this.stage194PaoData;



                //切れない鎖を配置する

                this._dataChain = this.stage194ChainData;

                break;

            // Stage 195 replaces border, Volution and chain. Stage 196 keeps Volution and chain
            // but leaves border at its default.
            case (195):

                //ステージ１９５

                stages_data_array = stage195Data;

                //境界を配置する

                this._dataBorder = this.stage195BorderData;

                //進化した者を配置する

                this._dataVolution = this.stage195VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage195ChainData;

                break;

            case (196):

                //ステージ１９６

                stages_data_array = stage196Data;


                //進化した者を配置する

                this._dataVolution = this.stage196VolutionData;



                //切れない鎖を配置する

                this._dataChain = this.stage196ChainData;

                break;

            // Stage 197 replaces border, mud and chain. Stage 198 keeps border and chain, so only
            // mud reverts when moving from 197 to 198.
            case (197):

                //ステージ１９７

                stages_data_array = stage197Data;

                //境界を配置する

                this._dataBorder = this.stage197BorderData;

                //泥を配置する

                this._dataMud = this.stage197MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage197ChainData;

                break;

            case (198):

                //ステージ１９８

                stages_data_array = stage198Data;

                //境界を配置する

                this._dataBorder = this.stage198BorderData;


                //切れない鎖を配置する

                this._dataChain = this.stage198ChainData;

                break;

            case (199):

                //ステージ１９９

                stages_data_array = stage199Data;


                //進化した者を配置する

                this._dataVolution = this.stage199VolutionData;



                //切れない鎖を配置する

                this._dataChain = this.stage199ChainData;

                break;

            case (200):

                //ステージ２００

                stages_data_array = stage200Data;


                //切れない鎖を配置する

                this._dataChain = this.stage200ChainData;

                break;

            // This is the first case that replaces the sand field. It also sets Volution, mud and
            // chain, so for stage 201 only arrow, border, color and Pao stay at defaults.
            case (201):

                //ステージ２０１

                stages_data_array = stage201Data;



                //進化した者を配置する

                this._dataVolution = this.stage201VolutionData;

                //砂を配置する

                this._dataSand = this.stage201SandData;

                //泥を配置する

                this._dataMud = this.stage201MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage201ChainData;

                break;

            // Stage 202 sets sand and chain only. Moving from 201 to 202 keeps stage-specific sand
            // and chain but returns Volution and mud to defaults.
            case (202):

                //ステージ２０２

                stages_data_array = stage202Data;


                //砂を配置する

                this._dataSand = this.stage202SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage202ChainData;

                break;

            case (203):

                //ステージ２０３

                stages_data_array = stage203Data;


                //砂を配置する

                this._dataSand = this.stage203SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage203ChainData;

                break;

            case (204):

                //ステージ２０４

                stages_data_array = stage204Data;


                //砂を配置する

                this._dataSand = this.stage204SandData;

                //泥を配置する

                this._dataMud = this.stage204MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage204ChainData;

                break;

            // Stage 205 replaces Volution, sand, Pao and chain. Stage 206 overrides the same four
            // kinds with its own data.
            case (205):

                //ステージ２０５

                stages_data_array = stage205Data;

                //進化した者を配置する

                this._dataVolution = this.stage205VolutionData;


                //砂を配置する

                this._dataSand = this.stage205SandData;

                //ぱおセットを配置する

                this._dataPao = this.stage205PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage205ChainData;

                break;

            case (206):

                //ステージ２０６

                stages_data_array = stage206Data;

                //進化した者を配置する

                this._dataVolution = this.stage206VolutionData;


                //砂を配置する

                this._dataSand = this.stage206SandData;

                //ぱおセットを配置する

                this._dataPao = this.stage206PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage206ChainData;

                break;

            case (207):

                //ステージ２０７

                stages_data_array = stage207Data;

                //進化した者を配置する

                this._dataVolution = this.stage207VolutionData;

                //砂を配置する

                this._dataSand = this.stage207SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage207ChainData;

                break;

            case (208):

                //ステージ２０８

                stages_data_array = stage208Data;


                //進化した者を配置する

                this._dataVolution = this.stage208VolutionData;


                //砂を配置する

                this._dataSand = this.stage208SandData;



                //切れない鎖を配置する

                this._dataChain = this.stage208ChainData;

                break;

            // Stage 209 replaces sand, mud and chain. Stage 210 next keeps those three and adds
            // arrow and border.
            case (209):

                //ステージ２０９

                stages_data_array = stage209Data;

                //砂を配置する

                this._dataSand = this.stage209SandData;

                //泥を配置する

                this._dataMud = this.stage209MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage209ChainData;

                break;

            // Stage 210 replaces five fields: arrow, border, sand, mud and chain. Color, Pao and
            // Volution keep the values from the reset.
            case (210):

                //ステージ２１０

                stages_data_array = stage210Data;

                //矢印を配置する

                this._dataArrow = this.stage210ArrowData;

                //境界を配置する

                this._dataBorder = this.stage210BorderData;

                //砂を配置する

                this._dataSand = this.stage210SandData;


                //泥を配置する

                this._dataMud = this.stage210MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage210ChainData;

                break;

            case (211):

                //ステージ２１１

                stages_data_array = stage211Data;

                //進化した者を配置する

                this._dataVolution = this.stage211VolutionData;


                //ぱおセットを配置する

                this._dataPao = this.stage211PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage211ChainData;

                break;

            case (212):

                //ステージ２１２

                stages_data_array = stage212Data;


                //切れない鎖を配置する

                this._dataChain = this.stage212ChainData;

                break;

            case (213):

                //ステージ２１３

                stages_data_array = stage213Data;

                //進化した者を配置する

                this._dataVolution = this.stage213VolutionData;


                //泥を配置する

                this._dataMud = this.stage213MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage213ChainData;

                break;

            case (214):

                //ステージ２１４

                stages_data_array = stage214Data;

                //境界を配置する

                this._dataBorder = this.stage214BorderData;


                //切れない鎖を配置する

                this._dataChain = this.stage214ChainData;

                break;

            case (215):

                //ステージ２１５

                stages_data_array = stage215Data;

                //進化した者を配置する

                this._dataVolution = this.stage215VolutionData;

                //砂を配置する

                this._dataSand = this.stage215SandData;

                //泥を配置する

                this._dataMud = this.stage215MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage215ChainData;

                break;

            case (216):

                //ステージ２１６

                stages_data_array = stage216Data;

                //進化した者を配置する

                this._dataVolution = this.stage216VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage216ChainData;

                break;

            case (217):

                //ステージ２１７

                stages_data_array = stage217Data;

                //泥を配置する

                this._dataMud = this.stage217MudData;

                //切れない鎖を配置する

                this._dataChain = this.stage217ChainData;

                break;

            case (218):

                //ステージ２１８

                stages_data_array = stage218Data;

                //進化した者を配置する

                this._dataVolution = this.stage218VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage218ChainData;

                break;

            case (219):

                //ステージ２１９

                stages_data_array = stage219Data;

                //進化した者を配置する

                this._dataVolution = this.stage219VolutionData;


                //ぱおセットを配置する

                this._dataPao = this.stage219PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage219ChainData;

                break;

            case (220):

                //ステージ２２０

                stages_data_array = stage220Data;

                //砂を配置する

                this._dataSand = this.stage220SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage220ChainData;

                break;

            case (221):

                //ステージ２２１

                stages_data_array = stage221Data;

                //進化した者を配置する

                this._dataVolution = this.stage221VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage221ChainData;

                break;

            case (222):

                //ステージ２２２

                stages_data_array = stage222Data;

                //進化した者を配置する

                this._dataVolution = this.stage222VolutionData;


                //砂を配置する

                this._dataSand = this.stage222SandData;


                //泥を配置する

                this._dataMud = this.stage222MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage222ChainData;

                break;

            case (223):

                //ステージ２２３

                stages_data_array = stage223Data;


                //切れない鎖を配置する

                this._dataChain = this.stage223ChainData;

                break;

            case (224):

                //ステージ２２４

                stages_data_array = stage224Data;

                //進化した者を配置する

                this._dataVolution = this.stage224VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage224PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage224ChainData;

                break;

            case (225):

                //ステージ２２５

                stages_data_array = stage225Data;

                //進化した者を配置する

                this._dataVolution = this.stage225VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage225PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage225ChainData;

                break;

            // Stage 226 replaces arrow, border, Volution, mud and chain. Stage 227 replaces arrow,
            // Volution, mud and chain, so loading 227 after 226 returns border to its default and
            // changes only the stage data the other four hold.
            case (226):

                //ステージ２２６

                stages_data_array = stage226Data;

                //矢印を配置する

                this._dataArrow = this.stage226ArrowData;

                //境界を配置する

                this._dataBorder = this.stage226BorderData;

                //進化した者を配置する

                this._dataVolution = this.stage226VolutionData;

                //泥を配置する

                this._dataMud = this.stage226MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage226ChainData;

                break;

            case (227):

                //ステージ２２７

                stages_data_array = stage227Data;


                //矢印を配置する

                this._dataArrow = this.stage227ArrowData;

                //進化した者を配置する

                this._dataVolution = this.stage227VolutionData;

                //泥を配置する

                this._dataMud = this.stage227MudData;

                // This chain assignment belongs to stage 227 even without the usual comment above
                // it. It completes the case's four overrides: arrow, Volution, mud and chain.
                this._dataChain = this.stage227ChainData;

                break;

            // Stage 228 sets border and mud but, unlike 227 and 229, assigns no chain data. Its
            // _dataChain therefore keeps stageDefaultChainData from the reset.
            case (228):

                //ステージ２２８

                stages_data_array = stage228Data;

                //境界を配置する

                this._dataBorder = this.stage228BorderData;

                //泥を配置する

                this._dataMud = this.stage228MudData;

                break;

            // Stage 229 replaces arrow, Volution, sand and chain. After 228, the border and mud
            // fields fall back to defaults.
            case (229):

                //ステージ２２９

                stages_data_array = stage229Data;

                //矢印を配置する

                this._dataArrow = this.stage229ArrowData;

                //進化した者を配置する

                this._dataVolution = this.stage229VolutionData;

                //砂を配置する

                this._dataSand = this.stage229SandData;

                //切れない鎖を配置する

                this._dataChain = this.stage229ChainData;

                break;

            case (230):

                //ステージ２３０

                stages_data_array = stage230Data;

                //砂を配置する

                this._dataSand = this.stage230SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage230ChainData;

                break;

            case (231):

                //ステージ２３１

                stages_data_array = stage231Data;

                //ぱおセットを配置する

                this._dataPao = this.stage231PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage231ChainData;

                break;

            case (232):

                //ステージ２３２

                stages_data_array = stage232Data;

                //進化した者を配置する

                this._dataVolution = this.stage232VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage232ChainData;

                break;

            // Stage 233 replaces sand, Pao and chain. Stage 234 overrides the same three kinds.
            case (233):

                //ステージ２３３

                stages_data_array = stage233Data;

                //砂を配置する

                this._dataSand = this.stage233SandData;

                //ぱおセットを配置する

                this._dataPao = this.stage233PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage233ChainData;

                break;

            case (234):

                //ステージ２３４

                stages_data_array = stage234Data;

                //砂を配置する

                this._dataSand = this.stage234SandData;

                //ぱおセットを配置する

                this._dataPao = this.stage234PaoData;

                //切れない鎖を配置する

                this._dataChain = this.stage234ChainData;

                break;

            case (235):

                //ステージ２３５

                stages_data_array = stage235Data;

                //進化した者を配置する

                this._dataVolution = this.stage235VolutionData;


                //泥を配置する

                this._dataMud = this.stage235MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage235ChainData;

                break;

            case (236):

                //ステージ２３６

                stages_data_array = stage236Data;

                //砂を配置する

                this._dataSand = this.stage236SandData;

                //切れない鎖を配置する

                this._dataChain = this.stage236ChainData;

                break;

            case (237):

                //ステージ２３７

                stages_data_array = stage237Data;

                //境界を配置する

                this._dataBorder = this.stage237BorderData;


                //切れない鎖を配置する

                this._dataChain = this.stage237ChainData;

                break;

            case (238):

                //ステージ２３８

                stages_data_array = stage238Data;


                //切れない鎖を配置する

                this._dataChain = this.stage238ChainData;

                break;

            case (239):

                //ステージ２３９

                stages_data_array = stage239Data;

                //矢印を配置する

                this._dataArrow = this.stage239ArrowData;


                //砂を配置する

                this._dataSand = this.stage239SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage239ChainData;

                break;

            // Stage 240 sets five fields: border, Volution, sand, mud and chain. Only arrow, color
            // and Pao are left at defaults.
            case (240):

                //ステージ２４０

                stages_data_array = stage240Data;

                //境界を配置する

                this._dataBorder = this.stage240BorderData;

                //進化した者を配置する

                this._dataVolution = this.stage240VolutionData;


                //砂を配置する

                this._dataSand = this.stage240SandData;

                //泥を配置する

                this._dataMud = this.stage240MudData;



                //切れない鎖を配置する

                this._dataChain = this.stage240ChainData;

                break;

            case (241):

                //ステージ２４１

                stages_data_array = stage241Data;

                //進化した者を配置する

                this._dataVolution = this.stage241VolutionData;


                //ぱおセットを配置する

                this._dataPao = this.stage241PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage241ChainData;

                break;

            case (242):

                //ステージ２４２

                stages_data_array = stage242Data;


                //切れない鎖を配置する

                this._dataChain = this.stage242ChainData;

                break;

            case (243):

                //ステージ２４３

                stages_data_array = stage243Data;


                //進化した者を配置する

                this._dataVolution = this.stage243VolutionData;



                //切れない鎖を配置する

                this._dataChain = this.stage243ChainData;

                break;

            case (244):

                //ステージ２４４

                stages_data_array = stage244Data;

                //進化した者を配置する

                this._dataVolution = this.stage244VolutionData;

                //泥を配置する

                this._dataMud = this.stage244MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage244ChainData;

                break;

            // Stage 245 replaces arrow and chain. Both its neighbours, 244 and 246, leave arrow at
            // the default.
            case (245):

                //ステージ２４５

                stages_data_array = stage245Data;

                //矢印を配置する

                this._dataArrow = this.stage245ArrowData;


                //切れない鎖を配置する

                this._dataChain = this.stage245ChainData;

                break;

            case (246):

                //ステージ２４６

                stages_data_array = stage246Data;


                //進化した者を配置する

                this._dataVolution = this.stage246VolutionData;


                //砂を配置する

                this._dataSand = this.stage246SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage246ChainData;

                break;

            case (247):

                //ステージ２４７

                stages_data_array = stage247Data;


                //進化した者を配置する

                this._dataVolution = this.stage247VolutionData;


                //砂を配置する

                this._dataSand = this.stage247SandData;


                //泥を配置する

                this._dataMud = this.stage247MudData;



                //切れない鎖を配置する

                this._dataChain = this.stage247ChainData;

                break;

            case (248):

                //ステージ２４８

                stages_data_array = stage248Data;

                //進化した者を配置する

                this._dataVolution = this.stage248VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage248PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage248ChainData;

                break;

            case (249):

                //ステージ２４９

                stages_data_array = stage249Data;

                //進化した者を配置する

                this._dataVolution = this.stage249VolutionData;

                //泥を配置する

                this._dataMud = this.stage249MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage249ChainData;

                break;

            // Stage 250 sets five fields: Volution, sand, mud, Pao and chain. Only arrow, border
            // and color keep their defaults.
            case (250):

                //ステージ２５０

                stages_data_array = stage250Data;

                //進化した者を配置する

                this._dataVolution = this.stage250VolutionData;


                //砂を配置する

                this._dataSand = this.stage250SandData;


                //泥を配置する

                this._dataMud = this.stage250MudData;

                //ぱおセットを配置する

                this._dataPao = this.stage250PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage250ChainData;

                break;

            case (251):

                //ステージ２５１

                stages_data_array = stage251Data;

                //ぱおセットを配置する

                this._dataPao = this.stage251PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage251ChainData;

                break;

            case (252):

                //ステージ２５２

                stages_data_array = stage252Data;

                //進化した者を配置する

                this._dataVolution = this.stage252VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage252PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage252ChainData;

                break;

            case (253):

                //ステージ２５３

                stages_data_array = stage253Data;


                //切れない鎖を配置する

                this._dataChain = this.stage253ChainData;

                break;

            case (254):

                //ステージ２５４

                stages_data_array = stage254Data;

                //進化した者を配置する

                this._dataVolution = this.stage254VolutionData;

                //砂を配置する

                this._dataSand = this.stage254SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage254ChainData;

                break;

            case (255):

                //ステージ２５５

                stages_data_array = stage255Data;


                //矢印を配置する

                this._dataArrow = this.stage255ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage255VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage255ChainData;

                break;

            case (256):

                //ステージ２５６

                stages_data_array = stage256Data;


                //矢印を配置する

                this._dataArrow = this.stage256ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage256VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage256ChainData;

                break;

            case (257):

                //ステージ２５７

                stages_data_array = stage257Data;


                //泥を配置する

                this._dataMud = this.stage257MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage257ChainData;

                break;

            case (258):

                //ステージ２５８

                stages_data_array = stage258Data;


                //切れない鎖を配置する

                this._dataChain = this.stage258ChainData;

                break;

            case (259):

                //ステージ２５９

                stages_data_array = stage259Data;


                //進化した者を配置する

                this._dataVolution = this.stage259VolutionData;


                //泥を配置する

                this._dataMud = this.stage259MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage259ChainData;

                break;

            case (260):

                //ステージ２６０

                stages_data_array = stage260Data;


                //進化した者を配置する

                this._dataVolution = this.stage260VolutionData;

                //泥を配置する

                this._dataMud = this.stage260MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage260ChainData;

                break;

            // Stage 261 replaces border, sand and chain. Stage 262 next keeps sand and chain, adds
            // arrow and Volution, and lets border revert.
            case (261):

                //ステージ２６１

                stages_data_array = stage261Data;


                //境界を配置する

                this._dataBorder = this.stage261BorderData;


                //砂を配置する

                this._dataSand = this.stage261SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage261ChainData;

                break;

            case (262):

                //ステージ２６２

                stages_data_array = stage262Data;


                //矢印を配置する

                this._dataArrow = this.stage262ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage262VolutionData;

                //砂を配置する

                this._dataSand = this.stage262SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage262ChainData;

                break;

            case (263):

                //ステージ２６３

                stages_data_array = stage263Data;


                //進化した者を配置する

                this._dataVolution = this.stage263VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage263ChainData;

                break;

            case (264):

                //ステージ２６４

                stages_data_array = stage264Data;


                //進化した者を配置する

                this._dataVolution = this.stage264VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage264ChainData;

                break;

            case (265):

                //ステージ２６５

                stages_data_array = stage265Data;


                //砂を配置する

                this._dataSand = this.stage265SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage265ChainData;

                break;

            case (266):

                //ステージ２６６

                stages_data_array = stage266Data;


                //進化した者を配置する

                this._dataVolution = this.stage266VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage266PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage266ChainData;

                break;

            case (267):

                //ステージ２６７

                stages_data_array = stage267Data;

                //砂を配置する

                this._dataSand = this.stage267SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage267ChainData;

                break;

            case (268):

                //ステージ２６８

                stages_data_array = stage268Data;


                //切れない鎖を配置する

                this._dataChain = this.stage268ChainData;

                break;

            case (269):

                //ステージ２６９

                stages_data_array = stage269Data;


                //進化した者を配置する

                this._dataVolution = this.stage269VolutionData;


                //砂を配置する

                this._dataSand = this.stage269SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage269ChainData;

                break;

            case (270):

                //ステージ２７０

                stages_data_array = stage270Data;


                //進化した者を配置する

                this._dataVolution = this.stage270VolutionData;


                //砂を配置する

                this._dataSand = this.stage270SandData;

                //泥を配置する

                this._dataMud = this.stage270MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage270ChainData;

                break;

            case (271):

                //ステージ２７１

                stages_data_array = stage271Data;

                //泥を配置する

                this._dataMud = this.stage271MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage271ChainData;

                break;

            case (272):

                //ステージ２７２

                stages_data_array = stage272Data;


                //進化した者を配置する

                this._dataVolution = this.stage272VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage272ChainData;

                break;

            // Stage 273 replaces border, Volution, sand, mud and chain. Stage 274 keeps all of
            // these except sand, which therefore returns to its default when 274 is loaded after
            // 273.
            case (273):

                //ステージ２７３

                stages_data_array = stage273Data;


                //境界を配置する

                this._dataBorder = this.stage273BorderData;


                //進化した者を配置する

                this._dataVolution = this.stage273VolutionData;


                //砂を配置する

                this._dataSand = this.stage273SandData;

                //泥を配置する

                this._dataMud = this.stage273MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage273ChainData;

                break;

            case (274):

                //ステージ２７４

                stages_data_array = stage274Data;

                //境界を配置する

                this._dataBorder = this.stage274BorderData;


                //進化した者を配置する

                this._dataVolution = this.stage274VolutionData;

                //泥を配置する

                this._dataMud = this.stage274MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage274ChainData;

                break;

            // Stage 275 replaces arrow, border, Volution, Pao and chain. Color, mud and sand stay
            // at defaults.
            case (275):

                //ステージ２７５

                stages_data_array = stage275Data;


                //矢印を配置する

                this._dataArrow = this.stage275ArrowData;

                //境界を配置する

                this._dataBorder = this.stage275BorderData;


                //進化した者を配置する

                this._dataVolution = this.stage275VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage275PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage275ChainData;

                break;

            // Stage 276 sets border, Volution and Pao but no chain data. Unlike 275 and 277, it
            // ends with _dataChain at stageDefaultChainData.
            case (276):

                //ステージ２７６

                stages_data_array = stage276Data;

                //境界を配置する

                this._dataBorder = this.stage276BorderData;


                //進化した者を配置する

                this._dataVolution = this.stage276VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage276PaoData;


                break;

            case (277):

                //ステージ２７７

                stages_data_array = stage277Data;


                //進化した者を配置する

                this._dataVolution = this.stage277VolutionData;


                //泥を配置する

                this._dataMud = this.stage277MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage277ChainData;

                break;

            case (278):

                //ステージ２７８

                stages_data_array = stage278Data;


                //矢印を配置する

                this._dataArrow = this.stage278ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage278VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage278ChainData;

                break;

            case (279):

                //ステージ２７９

                stages_data_array = stage279Data;


                //矢印を配置する

                this._dataArrow = this.stage279ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage279VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage279ChainData;

                break;

            case (280):

                //ステージ２８０

                stages_data_array = stage280Data;


                //切れない鎖を配置する

                this._dataChain = this.stage280ChainData;

                break;

            case (281):

                //ステージ２８１

                stages_data_array = stage281Data;

                //進化した者を配置する

                this._dataVolution = this.stage281VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage281ChainData;

                break;

            case (282):

                //ステージ２８２

                stages_data_array = stage282Data;


                //進化した者を配置する

                this._dataVolution = this.stage282VolutionData;


                //泥を配置する

                this._dataMud = this.stage282MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage282ChainData;

                break;

            case (283):

                //ステージ２８３

                stages_data_array = stage283Data;

                //進化した者を配置する

                this._dataVolution = this.stage283VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage283ChainData;

                break;

            case (284):

                //ステージ２８４

                stages_data_array = stage284Data;


                //矢印を配置する

                this._dataArrow = this.stage284ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage284VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage284ChainData;

                break;

            // Stage 285 replaces arrow, Volution, sand and chain. Stage 286 next replaces border,
            // Volution and chain, so arrow and sand revert to defaults.
            case (285):

                //ステージ２８５

                stages_data_array = stage285Data;

                //矢印を配置する

                this._dataArrow = this.stage285ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage285VolutionData;


                //砂を配置する

                this._dataSand = this.stage285SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage285ChainData;

                break;

            case (286):

                //ステージ２８６

                stages_data_array = stage286Data;

                //境界を配置する

                this._dataBorder = this.stage286BorderData;


                //進化した者を配置する

                this._dataVolution = this.stage286VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage286ChainData;

                break;

            case (287):

                //ステージ２８７

                stages_data_array = stage287Data;


                //進化した者を配置する

                this._dataVolution = this.stage287VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage287ChainData;

                break;

            case (288):

                //ステージ２８８

                stages_data_array = stage288Data;


                //切れない鎖を配置する

                this._dataChain = this.stage288ChainData;

                break;

            case (289):

                //ステージ２８９

                stages_data_array = stage289Data;

                //進化した者を配置する

                this._dataVolution = this.stage289VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage289ChainData;

                break;

            case (290):

                //ステージ２９０

                stages_data_array = stage290Data;


                //切れない鎖を配置する

                this._dataChain = this.stage290ChainData;

                break;

            case (291):

                //ステージ２９１

                stages_data_array = stage291Data;


                //泥を配置する

                this._dataMud = this.stage291MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage291ChainData;

                break;

            // Stage 292 replaces arrow, mud and chain. Stage 293 keeps arrow and chain, so only
            // mud reverts on that move.
            case (292):

                //ステージ２９２

                stages_data_array = stage292Data;


                //矢印を配置する

                this._dataArrow = this.stage292ArrowData;


                //泥を配置する

                this._dataMud = this.stage292MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage292ChainData;

                break;

            case (293):

                //ステージ２９３

                stages_data_array = stage293Data;


                //矢印を配置する

                this._dataArrow = this.stage293ArrowData;


                //切れない鎖を配置する

                this._dataChain = this.stage293ChainData;

                break;

            case (294):

                //ステージ２９４

                stages_data_array = stage294Data;


                //進化した者を配置する

                this._dataVolution = this.stage294VolutionData;


                //砂を配置する

                this._dataSand = this.stage294SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage294ChainData;

                break;

            case (295):

                //ステージ２９５

                stages_data_array = stage295Data;

                //進化した者を配置する

                this._dataVolution = this.stage295VolutionData;

                // Sets sand for stage 295 without the usual label comment. Together with the
                // Volution and chain lines, this case replaces three fields.
                this._dataSand = this.stage295SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage295ChainData;

                break;

            case (296):

                //ステージ２９６

                stages_data_array = stage296Data;

                //進化した者を配置する

                this._dataVolution = this.stage296VolutionData;


                //泥を配置する

                this._dataMud = this.stage296MudData;



                //切れない鎖を配置する

                this._dataChain = this.stage296ChainData;

                break;

            case (297):

                //ステージ２９７

                stages_data_array = stage297Data;

                //矢印を配置する

                this._dataArrow = this.stage297ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage297VolutionData;


                //泥を配置する

                this._dataMud = this.stage297MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage297ChainData;

                break;

            case (298):

                //ステージ２９８

                stages_data_array = stage298Data;


                //砂を配置する

                this._dataSand = this.stage298SandData;



                //切れない鎖を配置する

                this._dataChain = this.stage298ChainData;

                break;

            case (299):

                //ステージ２９９

                stages_data_array = stage299Data;


                //砂を配置する

                this._dataSand = this.stage299SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage299ChainData;

                break;

            // Stage 300 replaces border, Volution and chain. The next case, 301, has only chain in
            // common and adds arrow, so border and Volution revert to defaults on that move.
            case (300):

                //ステージ３００

                stages_data_array = stage300Data;

                //境界を配置する

                this._dataBorder = this.stage300BorderData;


                //進化した者を配置する

                this._dataVolution = this.stage300VolutionData;

                //切れない鎖を配置する

                this._dataChain = this.stage300ChainData;

                break;

            case (301):

                //ステージ３０１

                stages_data_array = stage301Data;

                //矢印を配置する

                this._dataArrow = this.stage301ArrowData;


                //切れない鎖を配置する

                this._dataChain = this.stage301ChainData;

                break;

            case (302):

                //ステージ３０２

                stages_data_array = stage302Data;

                //境界を配置する

                this._dataBorder = this.stage302BorderData;


                //切れない鎖を配置する

                this._dataChain = this.stage302ChainData;

                break;

            case (303):

                //ステージ３０３

                stages_data_array = stage303Data;


                //切れない鎖を配置する

                this._dataChain = this.stage303ChainData;

                break;

            case (304):

                //ステージ３０４

                stages_data_array = stage304Data;


                //矢印を配置する

                this._dataArrow = this.stage304ArrowData;


                //切れない鎖を配置する

                this._dataChain = this.stage304ChainData;
                break;


            case (305):

                //ステージ３０５

                stages_data_array = stage305Data;

                //矢印を配置する

                this._dataArrow = this.stage305ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage305VolutionData;


                //砂を配置する

                this._dataSand = this.stage305SandData;


                //切れない鎖を配置する

                this._dataChain = this.stage305ChainData;

                break;

            case (306):

                //ステージ３０６

                stages_data_array = stage306Data;


                //進化した者を配置する

                this._dataVolution = this.stage306VolutionData;


                //泥を配置する

                this._dataMud = this.stage306MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage306ChainData;

                break;

            // Stage 307 replaces arrow, Volution, mud and chain. Stage 308 drops mud but keeps the
            // other three kinds.
            case (307):

                //ステージ３０７

                stages_data_array = stage307Data;

                //矢印を配置する

                this._dataArrow = this.stage307ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage307VolutionData;


                //泥を配置する

                this._dataMud = this.stage307MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage307ChainData;

                break;

            case (308):

                //ステージ３０８

                stages_data_array = stage308Data;

                //矢印を配置する

                this._dataArrow = this.stage308ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage308VolutionData;


                //切れない鎖を配置する

                this._dataChain = this.stage308ChainData;

                break;

            // Stage 309 sets sand, mud and chain. Stage 310 after it sets sand alone, so loading
            // 310 next returns mud and chain to their defaults.
            case (309):

                //ステージ３０９

                stages_data_array = stage309Data;

                //砂を配置する

                this._dataSand = this.stage309SandData;


                //泥を配置する

                this._dataMud = this.stage309MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage309ChainData;

                break;

            // Stage 310 replaces only sand and, unlike most stages after 140, assigns no chain
            // data. Its _dataChain holds stageDefaultChainData.
            case (310):

                //ステージ３１０

                stages_data_array = stage310Data;

                //砂を配置する

                this._dataSand = this.stage310SandData;


                break;

            // Stage 311 replaces only arrow and also leaves chain at its default. From 312 on,
            // every remaining case sets its own chain data again.
            case (311):

                //ステージ３１１

                stages_data_array = stage311Data;

                //矢印を配置する

                this._dataArrow = this.stage311ArrowData;


                break;

            // Stage 312 uses the same four kinds as 171, 174 and 186: arrow, Volution, Pao and
            // chain.
            case (312):

                //ステージ３１２

                stages_data_array = stage312Data;


                //矢印を配置する

                this._dataArrow = this.stage312ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage312VolutionData;

                //ぱおセットを配置する

                this._dataPao = this.stage312PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage312ChainData;
                break;

            case (313):

                //ステージ３１３

                stages_data_array = stage313Data;

                //泥を配置する

                this._dataMud = this.stage313MudData;


                //ぱおセットを配置する

                this._dataPao = this.stage313PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage313ChainData;

                break;

            case (314):

                //ステージ３１４

                stages_data_array = stage314Data;


                //泥を配置する

                this._dataMud = this.stage314MudData;

                //切れない鎖を配置する

                this._dataChain = this.stage314ChainData;

                break;

            // Stage 315 replaces sand, Pao and chain. Stage 316 keeps those three and adds arrow
            // and border.
            case (315):

                //ステージ３１５

                stages_data_array = stage315Data;


                //砂を配置する

                this._dataSand = this.stage315SandData;

                //ぱおセットを配置する

                this._dataPao = this.stage315PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage315ChainData;

                break;

            // Stage 316 sets five fields: arrow, border, sand, Pao and chain. Volution, mud and
            // color stay at defaults.
            case (316):

                //ステージ３１６

                stages_data_array = stage316Data;


                //矢印を配置する

                this._dataArrow = this.stage316ArrowData;

                //境界を配置する

                this._dataBorder = this.stage316BorderData;

                //砂を配置する

                this._dataSand = this.stage316SandData;

                //ぱおセットを配置する

                this._dataPao = this.stage316PaoData;


                //切れない鎖を配置する

                this._dataChain = this.stage316ChainData;

                break;

            case (317):

                //ステージ３１７

                stages_data_array = stage317Data;


                //進化した者を配置する

                this._dataVolution = this.stage317VolutionData;

                //泥を配置する

                this._dataMud = this.stage317MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage317ChainData;

                break;

            case (318):

                //ステージ３１８

                stages_data_array = stage318Data;


                //進化した者を配置する

                this._dataVolution = this.stage318VolutionData;


                //泥を配置する

                this._dataMud = this.stage318MudData;


                //切れない鎖を配置する

                this._dataChain = this.stage318ChainData;

                break;

            case (319):

                //ステージ３１９

                stages_data_array = stage319Data;


                //進化した者を配置する

                this._dataVolution = this.stage319VolutionData;



                //切れない鎖を配置する

                this._dataChain = this.stage319ChainData;

                break;

            // Stage 320 is the highest case label, so any larger stage number matches nothing and
            // returns null. This case sets arrow, Volution, mud and chain.
            case (320):

                //ステージ３２０

                stages_data_array = stage320Data;


                //矢印を配置する

                this._dataArrow = this.stage320ArrowData;


                //進化した者を配置する

                this._dataVolution = this.stage320VolutionData;

                //泥を配置する

                this._dataMud = this.stage320MudData;

                //切れない鎖を配置する

                this._dataChain = this.stage320ChainData;

                // After this last break, control reaches the return, just as it does when no label
                // matched.
                break;
        }

		// Returns the chosen array, or null for an unmatched stage. Either way, the eight
		// decoration fields are already set when the caller receives the result. They describe
		// this stage until the next call resets and reassigns them.
		return stages_data_array;
	}
}

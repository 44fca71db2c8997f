#pragma warning disable 1591

namespace CoachingOrganizer
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
		}
		
		public partial class Array
		{
			
			// aapt resource value: 0x7f070005
			public const int AngerGroupEmotions = 2131099653;
			
			// aapt resource value: 0x7f070006
			public const int AnguishGroupEmotions = 2131099654;
			
			// aapt resource value: 0x7f070009
			public const int Emotions = 2131099657;
			
			// aapt resource value: 0x7f070003
			public const int EmotionsGroups = 2131099651;
			
			// aapt resource value: 0x7f070004
			public const int FearGroupEmotions = 2131099652;
			
			// aapt resource value: 0x7f070008
			public const int GladnessGroupEmotions = 2131099656;
			
			// aapt resource value: 0x7f070002
			public const int ReportPeriodSizes = 2131099650;
			
			// aapt resource value: 0x7f070007
			public const int ShameGroupEmotions = 2131099655;
			
			// aapt resource value: 0x7f070001
			public const int StableMoneyFlowPeriods = 2131099649;
			
			// aapt resource value: 0x7f070000
			public const int ToolsList = 2131099648;
			
			// aapt resource value: 0x7f07000a
			public const int AmigiousEmotionNamesArray = 2131099658;
			
			// aapt resource value: 0x7f07000b
			public const int EmotionGroupsArray = 2131099659;
			
			// aapt resource value: 0x7f07000c
			public const int NegativeEmotionNamesArray = 2131099660;
			
			// aapt resource value: 0x7f07000d
			public const int NeutralEmotionNamesArray = 2131099661;
			
			// aapt resource value: 0x7f07000e
			public const int OthersEmotionNamesArray = 2131099662;
			
			// aapt resource value: 0x7f07000f
			public const int PositiveEmotionNamesArray = 2131099663;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Array()
			{
			}
		}
		
		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute()
			{
			}
		}

		public partial class Color
		{
			
			// aapt resource value: 0x7f050000
			public const int incomemarkcolor = 2130968576;
			
			// aapt resource value: 0x7f050001
			public const int spentmarkcolor = 2130968577;
			
			// aapt resource value: 0x7f050002
			public const int Green = 2130968578;
			
			// aapt resource value: 0x7f050003
			public const int Red = 2130968579;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int Icon = 2130837504;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f0a0025
			public const int AddPeriodButton = 2131165221;
			
			// aapt resource value: 0x7f0a006c
			public const int addGoalButton = 2131165292;
			
			// aapt resource value: 0x7f0a0033
			public const int addOccasionalIncomesItemButton = 2131165235;
			
			// aapt resource value: 0x7f0a003a
			public const int addOccasionalSpentsItemButton = 2131165242;
			
			// aapt resource value: 0x7f0a002f
			public const int addStableIncomesItemButton = 2131165231;
			
			// aapt resource value: 0x7f0a003e
			public const int addStableSpentsItemButton = 2131165246;
			
			// aapt resource value: 0x7f0a001c
			public const int addToolButton = 2131165212;
			
			// aapt resource value: 0x7f0a0067
			public const int amountEditText = 2131165287;
			
			// aapt resource value: 0x7f0a0000
			public const int cameraNameTextView = 2131165184;
			
			// aapt resource value: 0x7f0a0017
			public const int descriptionEditText = 2131165207;
			
			// aapt resource value: 0x7f0a006f
			public const int detailsButton = 2131165295;
			
			// aapt resource value: 0x7f0a0001
			public const int emotionGroupNameTextView = 2131165185;
			
			// aapt resource value: 0x7f0a000e
			public const int emotionNameInGalleryTextView = 2131165198;
			
			// aapt resource value: 0x7f0a0008
			public const int emotionNameInTraceTextView = 2131165192;
			
			// aapt resource value: 0x7f0a0002
			public const int emotionNameTextView = 2131165186;
			
			// aapt resource value: 0x7f0a000a
			public const int emotionTraceItemNameEditText = 2131165194;
			
			// aapt resource value: 0x7f0a0006
			public const int emotionsExpandableListView = 2131165190;
			
			// aapt resource value: 0x7f0a0005
			public const int emotionsPackChooseLinearLayout = 2131165189;
			
			// aapt resource value: 0x7f0a0010
			public const int emotionsPackGallery = 2131165200;
			
			// aapt resource value: 0x7f0a0011
			public const int emotionsPackGalleryItemImageView = 2131165201;
			
			// aapt resource value: 0x7f0a000d
			public const int emotionsPackGalleryLinearLayout = 2131165197;
			
			// aapt resource value: 0x7f0a0012
			public const int emotionsPackNameEditText = 2131165202;
			
			// aapt resource value: 0x7f0a0003
			public const int emotionsPackTabHost = 2131165187;
			
			// aapt resource value: 0x7f0a0009
			public const int emotionsPackTraceCamerasSpinner = 2131165193;
			
			// aapt resource value: 0x7f0a0007
			public const int emotionsPackTraceLinearLayout = 2131165191;
			
			// aapt resource value: 0x7f0a000c
			public const int emotionsPackTraceVideoView = 2131165196;
			
			// aapt resource value: 0x7f0a0019
			public const int expectedResultVolumeEditText = 2131165209;
			
			// aapt resource value: 0x7f0a004b
			public const int finishDatePicker = 2131165259;
			
			// aapt resource value: 0x7f0a0015
			public const int goalCommonLinearLayout = 2131165205;
			
			// aapt resource value: 0x7f0a0016
			public const int goalDescriptionTextView = 2131165206;
			
			// aapt resource value: 0x7f0a0022
			public const int goalDetailsButton = 2131165218;
			
			// aapt resource value: 0x7f0a0018
			public const int goalExpectedResultVolumeTextView = 2131165208;
			
			// aapt resource value: 0x7f0a001b
			public const int goalSupplyLinearLayout = 2131165211;
			
			// aapt resource value: 0x7f0a0013
			public const int goalTabHost = 2131165203;
			
			// aapt resource value: 0x7f0a006d
			public const int goalTitleEditText = 2131165293;
			
			// aapt resource value: 0x7f0a001f
			public const int goalTitleTextView = 2131165215;
			
			// aapt resource value: 0x7f0a001e
			public const int goalToolsListView = 2131165214;
			
			// aapt resource value: 0x7f0a006e
			public const int goalsListView = 2131165294;
			
			// aapt resource value: 0x7f0a0004
			public const int hostLinearLayout = 2131165188;
			
			// aapt resource value: 0x7f0a0049
			public const int incomeAmountTextView = 2131165257;
			
			// aapt resource value: 0x7f0a0048
			public const int incomeNameTextView = 2131165256;
			
			// aapt resource value: 0x7f0a002a
			public const int incomesLinearLayout = 2131165226;
			
			// aapt resource value: 0x7f0a002c
			public const int incomesTabsLinearLayout = 2131165228;
			
			// aapt resource value: 0x7f0a0014
			public const int linearLayout1 = 2131165204;
			
			// aapt resource value: 0x7f0a002b
			public const int moneyCalculationIncomesTabHost = 2131165227;
			
			// aapt resource value: 0x7f0a0029
			public const int moneyCalculationLinearLayout = 2131165225;
			
			// aapt resource value: 0x7f0a0036
			public const int moneyCalculationSpentsTabHost = 2131165238;
			
			// aapt resource value: 0x7f0a0028
			public const int moneyCalculationTabHost = 2131165224;
			
			// aapt resource value: 0x7f0a005d
			public const int moodChartFinishDatePicker = 2131165277;
			
			// aapt resource value: 0x7f0a005a
			public const int moodChartImageView = 2131165274;
			
			// aapt resource value: 0x7f0a0059
			public const int moodChartLinearLayout = 2131165273;
			
			// aapt resource value: 0x7f0a005e
			public const int moodChartPeriodTimePicker = 2131165278;
			
			// aapt resource value: 0x7f0a005c
			public const int moodChartStartDatePicker = 2131165276;
			
			// aapt resource value: 0x7f0a005b
			public const int moodChartTitleTextView = 2131165275;
			
			// aapt resource value: 0x7f0a0052
			public const int moodDayDateTextView = 2131165266;
			
			// aapt resource value: 0x7f0a0053
			public const int moodDaysSpinner = 2131165267;
			
			// aapt resource value: 0x7f0a0056
			public const int moodInputLinearLayout = 2131165270;
			
			// aapt resource value: 0x7f0a0055
			public const int moodLevelTabsLinearLayout = 2131165269;
			
			// aapt resource value: 0x7f0a0054
			public const int moodTabHost = 2131165268;
			
			// aapt resource value: 0x7f0a0062
			public const int moodValueEditText = 2131165282;
			
			// aapt resource value: 0x7f0a0061
			public const int moodValueTimeTextView = 2131165281;
			
			// aapt resource value: 0x7f0a0058
			public const int moodValuesListView = 2131165272;
			
			// aapt resource value: 0x7f0a0064
			public const int nameEditText = 2131165284;
			
			// aapt resource value: 0x7f0a0063
			public const int navigationExpandableListView = 2131165283;
			
			// aapt resource value: 0x7f0a0023
			public const int navigationPanel = 2131165219;
			
			// aapt resource value: 0x7f0a0065
			public const int occasionalIncomesItemDatePicker = 2131165285;
			
			// aapt resource value: 0x7f0a0032
			public const int occasionalIncomesItemNameTextView = 2131165234;
			
			// aapt resource value: 0x7f0a0066
			public const int occasionalIncomesItemTimePicker = 2131165286;
			
			// aapt resource value: 0x7f0a0031
			public const int occasionalIncomesLinearLayout = 2131165233;
			
			// aapt resource value: 0x7f0a0034
			public const int occasionalIncomesListView = 2131165236;
			
			// aapt resource value: 0x7f0a0069
			public const int occasionalSpentsItemDatePicker = 2131165289;
			
			// aapt resource value: 0x7f0a0039
			public const int occasionalSpentsItemNameTextView = 2131165241;
			
			// aapt resource value: 0x7f0a006a
			public const int occasionalSpentsItemTimePicker = 2131165290;
			
			// aapt resource value: 0x7f0a0038
			public const int occasionalSpentsLinearLayout = 2131165240;
			
			// aapt resource value: 0x7f0a003b
			public const int occasionalSpentsListView = 2131165243;
			
			// aapt resource value: 0x7f0a0024
			public const int pageLayout = 2131165220;
			
			// aapt resource value: 0x7f0a0043
			public const int periodIncomesSummaryTextView = 2131165251;
			
			// aapt resource value: 0x7f0a0044
			public const int periodSpentsSummaryTextView = 2131165252;
			
			// aapt resource value: 0x7f0a0070
			public const int periodSpinner = 2131165296;
			
			// aapt resource value: 0x7f0a004e
			public const int periodTextView = 2131165262;
			
			// aapt resource value: 0x7f0a0045
			public const int periodTotalSummaryTextView = 2131165253;
			
			// aapt resource value: 0x7f0a0027
			public const int periodsListView = 2131165223;
			
			// aapt resource value: 0x7f0a0047
			public const int plansLinearLayout = 2131165255;
			
			// aapt resource value: 0x7f0a004d
			public const int removeButton = 2131165261;
			
			// aapt resource value: 0x7f0a000f
			public const int removeEmotionTraceItemButton = 2131165199;
			
			// aapt resource value: 0x7f0a0021
			public const int removeGoalButton = 2131165217;
			
			// aapt resource value: 0x7f0a0060
			public const int removeMoodChartButton = 2131165280;
			
			// aapt resource value: 0x7f0a0068
			public const int removeOccasionalIncomesItemButton = 2131165288;
			
			// aapt resource value: 0x7f0a006b
			public const int removeOccasionalSpentsItemButton = 2131165291;
			
			// aapt resource value: 0x7f0a0071
			public const int removeStableIncomesItemButton = 2131165297;
			
			// aapt resource value: 0x7f0a0072
			public const int removeStableSpentsItemButton = 2131165298;
			
			// aapt resource value: 0x7f0a0046
			public const int reportListView = 2131165254;
			
			// aapt resource value: 0x7f0a0041
			public const int reportPeriodSizeSpinner = 2131165249;
			
			// aapt resource value: 0x7f0a0042
			public const int reportPeriodSpinner = 2131165250;
			
			// aapt resource value: 0x7f0a0040
			public const int resultsLinearLayout = 2131165248;
			
			// aapt resource value: 0x7f0a004c
			public const int saveButton = 2131165260;
			
			// aapt resource value: 0x7f0a000b
			public const int saveEmotionTraceButton = 2131165195;
			
			// aapt resource value: 0x7f0a0020
			public const int saveGoalButton = 2131165216;
			
			// aapt resource value: 0x7f0a001a
			public const int saveGoalDetailsButton = 2131165210;
			
			// aapt resource value: 0x7f0a005f
			public const int saveMoodChartButton = 2131165279;
			
			// aapt resource value: 0x7f0a0057
			public const int saveMoodDetailsChartButton = 2131165271;
			
			// aapt resource value: 0x7f0a0026
			public const int slidingDrawer = 2131165222;
			
			// aapt resource value: 0x7f0a0050
			public const int spentAmountTextView = 2131165264;
			
			// aapt resource value: 0x7f0a004f
			public const int spentNameTextView = 2131165263;
			
			// aapt resource value: 0x7f0a0035
			public const int spentsLinearLayout = 2131165237;
			
			// aapt resource value: 0x7f0a0037
			public const int spentsTabsLinearLayout = 2131165239;
			
			// aapt resource value: 0x7f0a002e
			public const int stableIncomesItemNameTextView = 2131165230;
			
			// aapt resource value: 0x7f0a002d
			public const int stableIncomesLinearLayout = 2131165229;
			
			// aapt resource value: 0x7f0a0030
			public const int stableIncomesListView = 2131165232;
			
			// aapt resource value: 0x7f0a003d
			public const int stableSpentsItemNameTextView = 2131165245;
			
			// aapt resource value: 0x7f0a003c
			public const int stableSpentsLinearLayout = 2131165244;
			
			// aapt resource value: 0x7f0a003f
			public const int stableSpentsListView = 2131165247;
			
			// aapt resource value: 0x7f0a004a
			public const int startDatePicker = 2131165258;
			
			// aapt resource value: 0x7f0a0051
			public const int suggestedNameTextView = 2131165265;
			
			// aapt resource value: 0x7f0a001d
			public const int toolSpinner = 2131165213;
			
			// aapt resource value: 0x7f0a0073
			public const int AddGoalButton = 2131165299;
			
			// aapt resource value: 0x7f0a0074
			public const int addOccasionalIncomeButton = 2131165300;
			
			// aapt resource value: 0x7f0a0075
			public const int addOccasionalSpentButton = 2131165301;
			
			// aapt resource value: 0x7f0a0076
			public const int addStableIncomeButton = 2131165302;
			
			// aapt resource value: 0x7f0a0077
			public const int addStableSpentButton = 2131165303;
			
			// aapt resource value: 0x7f0a0078
			public const int CameraNameTextView = 2131165304;
			
			// aapt resource value: 0x7f0a0079
			public const int camerasSpinner = 2131165305;
			
			// aapt resource value: 0x7f0a007a
			public const int cameraSurfaceView = 2131165306;
			
			// aapt resource value: 0x7f0a007b
			public const int dayTextView = 2131165307;
			
			// aapt resource value: 0x7f0a007c
			public const int deleteButton = 2131165308;
			
			// aapt resource value: 0x7f0a007d
			public const int deleteEmotionTraceItemButton = 2131165309;
			
			// aapt resource value: 0x7f0a007e
			public const int EmotionGroupNameTextView = 2131165310;
			
			// aapt resource value: 0x7f0a007f
			public const int EmotionNameTextView = 2131165311;
			
			// aapt resource value: 0x7f0a0080
			public const int emotionsGridLayout = 2131165312;
			
			// aapt resource value: 0x7f0a0081
			public const int emotionsPackDetailsTabHost = 2131165313;
			
			// aapt resource value: 0x7f0a0082
			public const int emotionsTraceGridLayout = 2131165314;
			
			// aapt resource value: 0x7f0a0083
			public const int emotionTraceEmotionNameTextView = 2131165315;
			
			// aapt resource value: 0x7f0a0084
			public const int goalDescriptionEditText = 2131165316;
			
			// aapt resource value: 0x7f0a0085
			public const int goalDescriptionViewGroup = 2131165317;
			
			// aapt resource value: 0x7f0a0086
			public const int goalDetailsTabHost = 2131165318;
			
			// aapt resource value: 0x7f0a0087
			public const int goalExpectedResultVolumeEditText = 2131165319;
			
			// aapt resource value: 0x7f0a0088
			public const int GoalsListView = 2131165320;
			
			// aapt resource value: 0x7f0a0089
			public const int goalToolsViewGroup = 2131165321;
			
			// aapt resource value: 0x7f0a008a
			public const int incomesReportListView = 2131165322;
			
			// aapt resource value: 0x7f0a008b
			public const int incomesTabHost = 2131165323;
			
			// aapt resource value: 0x7f0a008c
			public const int incomesTextView = 2131165324;
			
			// aapt resource value: 0x7f0a008d
			public const int incomesViewGridLayout = 2131165325;
			
			// aapt resource value: 0x7f0a008e
			public const int moneyCalculationDetailsTabHost = 2131165326;
			
			// aapt resource value: 0x7f0a008f
			public const int moneyCalculationGoalGridLayout = 2131165327;
			
			// aapt resource value: 0x7f0a0090
			public const int MoneyFlowItemNameSuggestionListItemNameSuggestionTextView = 2131165328;
			
			// aapt resource value: 0x7f0a0091
			public const int MoodChartImageView = 2131165329;
			
			// aapt resource value: 0x7f0a0092
			public const int MoodChartTab = 2131165330;
			
			// aapt resource value: 0x7f0a0093
			public const int MoodDaysSpinner = 2131165331;
			
			// aapt resource value: 0x7f0a0094
			public const int MoodDetailsLinearLayout = 2131165332;
			
			// aapt resource value: 0x7f0a0095
			public const int MoodLevelTabsLinearLayout = 2131165333;
			
			// aapt resource value: 0x7f0a0096
			public const int MoodSaveButton = 2131165334;
			
			// aapt resource value: 0x7f0a0097
			public const int MoodTabHost = 2131165335;
			
			// aapt resource value: 0x7f0a0098
			public const int moodTime = 2131165336;
			
			// aapt resource value: 0x7f0a0099
			public const int MoodValuesListView = 2131165337;
			
			// aapt resource value: 0x7f0a009a
			public const int NavigationExpList = 2131165338;
			
			// aapt resource value: 0x7f0a009b
			public const int NewGoalText = 2131165339;
			
			// aapt resource value: 0x7f0a009c
			public const int OccasionalMoneyFlowItemForSpentsListItemDatePicker = 2131165340;
			
			// aapt resource value: 0x7f0a009d
			public const int OccasionalMoneyFlowItemForSpentsListItemRemoveButton = 2131165341;
			
			// aapt resource value: 0x7f0a009e
			public const int OccasionalMoneyFlowItemForSpentsListItemTimePicker = 2131165342;
			
			// aapt resource value: 0x7f0a009f
			public const int OccasionalMoneyFlowItemListItemAmountEditText = 2131165343;
			
			// aapt resource value: 0x7f0a00a0
			public const int OccasionalMoneyFlowItemListItemDatePicker = 2131165344;
			
			// aapt resource value: 0x7f0a00a1
			public const int OccasionalMoneyFlowItemListItemNameEditText = 2131165345;
			
			// aapt resource value: 0x7f0a00a2
			public const int OccasionalMoneyFlowItemListItemRemoveButton = 2131165346;
			
			// aapt resource value: 0x7f0a00a3
			public const int OccasionalMoneyFlowItemListItemTimePicker = 2131165347;
			
			// aapt resource value: 0x7f0a00a4
			public const int PeriodGroupReportForIncomesListItemAmountTextView = 2131165348;
			
			// aapt resource value: 0x7f0a00a5
			public const int PeriodGroupReportForIncomesListItemNameTextView = 2131165349;
			
			// aapt resource value: 0x7f0a00a6
			public const int PeriodGroupReportForSpentsListItemAmountTextView = 2131165350;
			
			// aapt resource value: 0x7f0a00a7
			public const int PeriodGroupReportForSpentsListItemNameTextView = 2131165351;
			
			// aapt resource value: 0x7f0a00a8
			public const int pickEmotionTraceGridLayout = 2131165352;
			
			// aapt resource value: 0x7f0a00a9
			public const int profitTextView = 2131165353;
			
			// aapt resource value: 0x7f0a00aa
			public const int reportGridLayout = 2131165354;
			
			// aapt resource value: 0x7f0a00ab
			public const int ReportPeriodsListItemPeriodTextView = 2131165355;
			
			// aapt resource value: 0x7f0a00ac
			public const int selectButton = 2131165356;
			
			// aapt resource value: 0x7f0a00ad
			public const int setIncomesDetailsGridLayout = 2131165357;
			
			// aapt resource value: 0x7f0a00ae
			public const int spentsSetIncomesDetailsGridLayout = 2131165358;
			
			// aapt resource value: 0x7f0a00af
			public const int spentsTabHost = 2131165359;
			
			// aapt resource value: 0x7f0a00b0
			public const int spentsTextView = 2131165360;
			
			// aapt resource value: 0x7f0a00b1
			public const int spentsUnsetIncomesDetailsGridLayout = 2131165361;
			
			// aapt resource value: 0x7f0a00b2
			public const int spentsViewGridLayout = 2131165362;
			
			// aapt resource value: 0x7f0a00b3
			public const int titleTextView = 2131165363;
			
			// aapt resource value: 0x7f0a00b4
			public const int toolsListView = 2131165364;
			
			// aapt resource value: 0x7f0a00b5
			public const int toolsSpinner = 2131165365;
			
			// aapt resource value: 0x7f0a00b6
			public const int TraceImageView = 2131165366;
			
			// aapt resource value: 0x7f0a00b7
			public const int trashButton = 2131165367;
			
			// aapt resource value: 0x7f0a00b8
			public const int unsetIncomesDetailsGridLayout = 2131165368;
			
			// aapt resource value: 0x7f0a00b9
			public const int updateButton = 2131165369;
			
			// aapt resource value: 0x7f0a00ba
			public const int updateGoalButton = 2131165370;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int CameraInfoLayout = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int EmotionGroupLayout = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int EmotionLayout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int EmotionsPackDetailsLayout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int EmotionsPackGalleryItemLayout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int EmotionsPackLayout = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int GoalDetailsLayout = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int GoalLayout = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int Main = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int MoneyCalculationDetailsLayout = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int MoneyCalculationIncomeReportItemLayout = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int MoneyCalculationLayout = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int MoneyCalculationPeriodReportLayout = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int MoneyCalculationSpentReportItemLayout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int MoneyFlowItemNameSuggestionLayout = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int MoodDayLayout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int MoodLevelDetailsLayout = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int MoodLevelLayout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int MoodValueLayout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int NavigationLayout = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int OccasionalIncomesItemLayout = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int OccasionalSpentsItemLayout = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int PeriodDetailsLayout = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int PeriodLayout = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int StableIncomesItemLayout = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int StableSpentsItemLayout = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int EmotionsPackChildItem = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int EmotionsPackDetails = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int EmotionsPackGroupItem = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int EmotionsPackToolItem = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int EmotionsTraceCameraItem = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int EmotionsTraceGalleryItem = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int GoalDetails = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int GoalItem = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int MoneyCalculationDetails = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int MoneyCalculationToolItem = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int MoneyFlowItemNameSuggestionListItem = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int MoodLevelMainLayout = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int MoodLevelTodayDayItem = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int MoodLevelToolItem = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int MoodValuesLayout = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int NavigationMainLayout = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int NavigationPeriodGoalLayout = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int NavigationPeriodLayout = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int OccasionalMoneyFlowItemForSpentsListItem = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int OccasionalMoneyFlowItemListItem = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int PeriodGroupReportForIncomesListItem = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int PeriodGroupReportForSpentsListItem = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int PeriodReportListItem = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int StableMoneyFlowIItem = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int StableMoneyFlowItem = 2130903090;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f040004
			public const int AddGoal = 2131034116;
			
			// aapt resource value: 0x7f040018
			public const int AddOccasionalIncomesItem = 2131034136;
			
			// aapt resource value: 0x7f04001a
			public const int AddOccasionalSpentsItem = 2131034138;
			
			// aapt resource value: 0x7f040003
			public const int AddPeriod = 2131034115;
			
			// aapt resource value: 0x7f040017
			public const int AddStableIncomesItem = 2131034135;
			
			// aapt resource value: 0x7f040019
			public const int AddStableSpentsItem = 2131034137;
			
			// aapt resource value: 0x7f040005
			public const int AddTool = 2131034117;
			
			// aapt resource value: 0x7f040000
			public const int ApplicationName = 2131034112;
			
			// aapt resource value: 0x7f040020
			public const int BackCameraName = 2131034144;
			
			// aapt resource value: 0x7f04001e
			public const int CameraNameTemplate = 2131034142;
			
			// aapt resource value: 0x7f04000b
			public const int Description = 2131034123;
			
			// aapt resource value: 0x7f040008
			public const int Details = 2131034120;
			
			// aapt resource value: 0x7f04001b
			public const int EmotionsPackChoose = 2131034139;
			
			// aapt resource value: 0x7f04001d
			public const int EmotionsPackGallery = 2131034141;
			
			// aapt resource value: 0x7f04001c
			public const int EmotionsPackTrace = 2131034140;
			
			// aapt resource value: 0x7f040002
			public const int Exit = 2131034114;
			
			// aapt resource value: 0x7f04000c
			public const int ExpectedResultVolume = 2131034124;
			
			// aapt resource value: 0x7f040001
			public const int Explore = 2131034113;
			
			// aapt resource value: 0x7f04001f
			public const int FrontCameraName = 2131034143;
			
			// aapt resource value: 0x7f040009
			public const int GoalCommonTabTitle = 2131034121;
			
			// aapt resource value: 0x7f04000a
			public const int GoalSupplyTabTitle = 2131034122;
			
			// aapt resource value: 0x7f04000e
			public const int MoneyCalculation = 2131034126;
			
			// aapt resource value: 0x7f040011
			public const int MoneyCalculationIncomes = 2131034129;
			
			// aapt resource value: 0x7f040014
			public const int MoneyCalculationPlans = 2131034132;
			
			// aapt resource value: 0x7f040013
			public const int MoneyCalculationResults = 2131034131;
			
			// aapt resource value: 0x7f040012
			public const int MoneyCalculationSpents = 2131034130;
			
			// aapt resource value: 0x7f040010
			public const int MoodChartTabTitle = 2131034128;
			
			// aapt resource value: 0x7f04000f
			public const int MoodInputTabTitle = 2131034127;
			
			// aapt resource value: 0x7f04000d
			public const int MoodLevel = 2131034125;
			
			// aapt resource value: 0x7f040021
			public const int NoEmotionToTraceError = 2131034145;
			
			// aapt resource value: 0x7f040022
			public const int NoEmotionTracePictureError = 2131034146;
			
			// aapt resource value: 0x7f040016
			public const int OccasionalIncomesOrSpents = 2131034134;
			
			// aapt resource value: 0x7f040007
			public const int Remove = 2131034119;
			
			// aapt resource value: 0x7f040006
			public const int Save = 2131034118;
			
			// aapt resource value: 0x7f040015
			public const int StableIncomesOrSpents = 2131034133;
			
			// aapt resource value: 0x7f040023
			public const int camera_front = 2131034147;
			
			// aapt resource value: 0x7f040024
			public const int camera_item_template = 2131034148;
			
			// aapt resource value: 0x7f040025
			public const int camera_main = 2131034149;
			
			// aapt resource value: 0x7f040026
			public const int MoodLevelChartTabText = 2131034150;
			
			// aapt resource value: 0x7f040027
			public const int MoodLevelDetailsTabText = 2131034151;
			
			// aapt resource value: 0x7f040028
			public const int StringCannotSnapshotCamera = 2131034152;
			
			// aapt resource value: 0x7f040029
			public const int StringCreateEmotionTrace = 2131034153;
			
			// aapt resource value: 0x7f04002a
			public const int StringEmotions = 2131034154;
			
			// aapt resource value: 0x7f04002b
			public const int StringEmotionTrace = 2131034155;
			
			// aapt resource value: 0x7f04002c
			public const int StringGoal = 2131034156;
			
			// aapt resource value: 0x7f04002d
			public const int StringIncomes = 2131034157;
			
			// aapt resource value: 0x7f04002e
			public const int StringNoSelectedEmotionToSave = 2131034158;
			
			// aapt resource value: 0x7f04002f
			public const int StringOccasionalIncome = 2131034159;
			
			// aapt resource value: 0x7f040030
			public const int StringReport = 2131034160;
			
			// aapt resource value: 0x7f040031
			public const int StringSpents = 2131034161;
			
			// aapt resource value: 0x7f040032
			public const int StringStableIncome = 2131034162;
			
			// aapt resource value: 0x7f040033
			public const int StringTools = 2131034163;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591

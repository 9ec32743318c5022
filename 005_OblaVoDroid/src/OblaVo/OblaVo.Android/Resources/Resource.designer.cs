#pragma warning disable 1591

namespace OblaVo.Droid
{
	public partial class Resource
	{
		public class Drawable
		{
			
			public const int abc_ab_share_pack_mtrl_alpha = 2131230726;
			
			public const int abc_action_bar_item_background_material = 2131230727;
			
			public const int abc_btn_borderless_material = 2131230728;
			
			public const int abc_btn_check_material = 2131230729;
			
			public const int abc_btn_check_material_anim = 2131230730;
			
			public const int abc_btn_check_to_on_mtrl_000 = 2131230731;
			
			public const int abc_btn_check_to_on_mtrl_015 = 2131230732;
			
			public const int abc_btn_colored_material = 2131230733;
			
			public const int abc_btn_default_mtrl_shape = 2131230734;
			
			public const int abc_btn_radio_material = 2131230735;
			
			public const int abc_btn_radio_material_anim = 2131230736;
			
			public const int abc_btn_radio_to_on_mtrl_000 = 2131230737;
			
			public const int abc_btn_radio_to_on_mtrl_015 = 2131230738;
			
			public const int abc_btn_switch_to_on_mtrl_00001 = 2131230739;
			
			public const int abc_btn_switch_to_on_mtrl_00012 = 2131230740;
			
			public const int abc_cab_background_internal_bg = 2131230741;
			
			public const int abc_cab_background_top_material = 2131230742;
			
			public const int abc_cab_background_top_mtrl_alpha = 2131230743;
			
			public const int abc_control_background_material = 2131230744;
			
			public const int abc_dialog_material_background = 2131230745;
			
			public const int abc_edit_text_material = 2131230746;
			
			public const int abc_ic_ab_back_material = 2131230747;
			
			public const int abc_ic_arrow_drop_right_black_24dp = 2131230748;
			
			public const int abc_ic_clear_material = 2131230749;
			
			public const int abc_ic_commit_search_api_mtrl_alpha = 2131230750;
			
			public const int abc_ic_go_search_api_material = 2131230751;
			
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2131230752;
			
			public const int abc_ic_menu_cut_mtrl_alpha = 2131230753;
			
			public const int abc_ic_menu_overflow_material = 2131230754;
			
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2131230755;
			
			public const int abc_ic_menu_selectall_mtrl_alpha = 2131230756;
			
			public const int abc_ic_menu_share_mtrl_alpha = 2131230757;
			
			public const int abc_ic_search_api_material = 2131230758;
			
			public const int abc_ic_voice_search_api_material = 2131230759;
			
			public const int abc_item_background_holo_dark = 2131230760;
			
			public const int abc_item_background_holo_light = 2131230761;
			
			public const int abc_list_divider_material = 2131230762;
			
			public const int abc_list_divider_mtrl_alpha = 2131230763;
			
			public const int abc_list_focused_holo = 2131230764;
			
			public const int abc_list_longpressed_holo = 2131230765;
			
			public const int abc_list_pressed_holo_dark = 2131230766;
			
			public const int abc_list_pressed_holo_light = 2131230767;
			
			public const int abc_list_selector_background_transition_holo_dark = 2131230768;
			
			public const int abc_list_selector_background_transition_holo_light = 2131230769;
			
			public const int abc_list_selector_disabled_holo_dark = 2131230770;
			
			public const int abc_list_selector_disabled_holo_light = 2131230771;
			
			public const int abc_list_selector_holo_dark = 2131230772;
			
			public const int abc_list_selector_holo_light = 2131230773;
			
			public const int abc_menu_hardkey_panel_mtrl_mult = 2131230774;
			
			public const int abc_popup_background_mtrl_mult = 2131230775;
			
			public const int abc_ratingbar_indicator_material = 2131230776;
			
			public const int abc_ratingbar_material = 2131230777;
			
			public const int abc_ratingbar_small_material = 2131230778;
			
			public const int abc_scrubber_control_off_mtrl_alpha = 2131230779;
			
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131230780;
			
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131230781;
			
			public const int abc_scrubber_primary_mtrl_alpha = 2131230782;
			
			public const int abc_scrubber_track_mtrl_alpha = 2131230783;
			
			public const int abc_seekbar_thumb_material = 2131230784;
			
			public const int abc_seekbar_tick_mark_material = 2131230785;
			
			public const int abc_seekbar_track_material = 2131230786;
			
			public const int abc_spinner_mtrl_am_alpha = 2131230787;
			
			public const int abc_spinner_textfield_background_material = 2131230788;
			
			public const int abc_star_black_48dp = 2131230789;
			
			public const int abc_star_half_black_48dp = 2131230790;
			
			public const int abc_switch_thumb_material = 2131230791;
			
			public const int abc_switch_track_mtrl_alpha = 2131230792;
			
			public const int abc_tab_indicator_material = 2131230793;
			
			public const int abc_tab_indicator_mtrl_alpha = 2131230794;
			
			public const int abc_textfield_activated_mtrl_alpha = 2131230799;
			
			public const int abc_textfield_default_mtrl_alpha = 2131230800;
			
			public const int abc_textfield_search_activated_mtrl_alpha = 2131230801;
			
			public const int abc_textfield_search_default_mtrl_alpha = 2131230802;
			
			public const int abc_textfield_search_material = 2131230803;
			
			public const int abc_text_cursor_material = 2131230795;
			
			public const int abc_text_select_handle_left_mtrl = 2131230796;
			
			public const int abc_text_select_handle_middle_mtrl = 2131230797;
			
			public const int abc_text_select_handle_right_mtrl = 2131230798;
			
			public const int abc_vector_test = 2131230804;
			
			public const int accountagregater = 2131230805;
			
			public const int AccountRefresh = 2131230806;
			
			public const int Ad = 2131230807;
			
			public const int Ad1 = 2131230808;
			
			public const int Ad2 = 2131230809;
			
			public const int Ad3 = 2131230810;
			
			public const int addpayeeicon = 2131230811;
			
			public const int advertisementloginpg = 2131230812;
			
			public const int AFixedDeposit = 2131230813;
			
			public const int Airtel = 2131230814;
			
			public const int apply = 2131230815;
			
			public const int applyloanicon = 2131230816;
			
			public const int ApplyRequest = 2131230817;
			
			public const int AppshellChangepin = 2131230818;
			
			public const int AppshellContact = 2131230819;
			
			public const int AppShellFaq = 2131230820;
			
			public const int AppshellHome = 2131230821;
			
			public const int AppshellProfile = 2131230822;
			
			public const int Arrowdown = 2131230823;
			
			public const int arrowdownred = 2131230824;
			
			public const int Arrowup = 2131230825;
			
			public const int atmcard2 = 2131230826;
			
			public const int autofinance = 2131230827;
			
			public const int avatar = 2131230828;
			
			public const int avatarr = 2131230829;
			
			public const int avd_hide_password = 2131230830;
			
			public const int avd_show_password = 2131230831;
			
			public const int backbutton = 2131230833;
			
			public const int backbutton2 = 2131230834;
			
			public const int Back_button = 2131230832;
			
			public const int bank = 2131230835;
			
			public const int bank2 = 2131230836;
			
			public const int banner_icon_21 = 2131230837;
			
			public const int BBPS = 2131230838;
			
			public const int bell = 2131230839;
			
			public const int bgframeimage = 2131230840;
			
			public const int bgimage = 2131230841;
			
			public const int bgwithpeople = 2131230842;
			
			public const int bharatbillpay = 2131230843;
			
			public const int billpayment = 2131230844;
			
			public const int Broadbandpostpaid = 2131230845;
			
			public const int Bsnl = 2131230846;
			
			public const int btn_checkbox_checked_mtrl = 2131230847;
			
			public const int btn_checkbox_checked_to_unchecked_mtrl_animation = 2131230848;
			
			public const int btn_checkbox_unchecked_mtrl = 2131230849;
			
			public const int btn_checkbox_unchecked_to_checked_mtrl_animation = 2131230850;
			
			public const int btn_radio_off_mtrl = 2131230851;
			
			public const int btn_radio_off_to_on_mtrl_animation = 2131230852;
			
			public const int btn_radio_on_mtrl = 2131230853;
			
			public const int btn_radio_on_to_off_mtrl_animation = 2131230854;
			
			public const int burgericon = 2131230855;
			
			public const int button = 2131230856;
			
			public const int cabeltv = 2131230857;
			
			public const int calender = 2131230858;
			
			public const int camera_crop_height = 2131230859;
			
			public const int camera_crop_width = 2131230860;
			
			public const int Cancel = 2131230861;
			
			public const int cardcontrollerColoured = 2131230863;
			
			public const int CardImage = 2131230864;
			
			public const int cardimage2 = 2131230865;
			
			public const int cardlesscash = 2131230866;
			
			public const int CARD_DESIGN_01 = 2131230862;
			
			public const int carouselimage = 2131230867;
			
			public const int cashcredit = 2131230868;
			
			public const int Changepin = 2131230869;
			
			public const int cheque = 2131230870;
			
			public const int chequebookrequestColoured = 2131230871;
			
			public const int circleplus = 2131230872;
			
			public const int clubs = 2131230873;
			
			public const int Contactus = 2131230874;
			
			public const int controller = 2131230875;
			
			public const int Cr = 2131230876;
			
			public const int Creditcardnew = 2131230877;
			
			public const int current = 2131230878;
			
			public const int custcare = 2131230879;
			
			public const int cyclinder = 2131230880;
			
			public const int deatilstmt = 2131230881;
			
			public const int debitcard = 2131230882;
			
			public const int debitRequest = 2131230883;
			
			public const int deletepayeeicon = 2131230884;
			
			public const int deletestandinginstatruct = 2131230885;
			
			public const int DematSecurities = 2131230886;
			
			public const int design_fab_background = 2131230887;
			
			public const int design_ic_visibility = 2131230888;
			
			public const int design_ic_visibility_off = 2131230889;
			
			public const int design_password_eye = 2131230890;
			
			public const int design_snackbar_background = 2131230891;
			
			public const int devicebindingphone = 2131230892;
			
			public const int dialog_bg = 2131230893;
			
			public const int Domesticappliances = 2131230894;
			
			public const int downarrow = 2131230895;
			
			public const int downarroworange = 2131230896;
			
			public const int downblack = 2131230897;
			
			public const int downgreenarrow = 2131230898;
			
			public const int downloadicon = 2131230899;
			
			public const int downredarrow = 2131230900;
			
			public const int Dr = 2131230901;
			
			public const int Draft = 2131230902;
			
			public const int dth = 2131230903;
			
			public const int educationfees = 2131230904;
			
			public const int EKYC = 2131230905;
			
			public const int electric = 2131230906;
			
			public const int emailblack = 2131230907;
			
			public const int emicalculator = 2131230908;
			
			public const int entry_cursor = 2131230909;
			
			public const int envelop = 2131230910;
			
			public const int errorimage = 2131230911;
			
			public const int faq = 2131230912;
			
			public const int faqblack = 2131230913;
			
			public const int faqColoured = 2131230914;
			
			public const int faqflyout = 2131230915;
			
			public const int FAQs = 2131230916;
			
			public const int fasttag = 2131230917;
			
			public const int fasttagnew = 2131230918;
			
			public const int fateofchequeColoured = 2131230919;
			
			public const int fateofchque = 2131230920;
			
			public const int Fd = 2131230921;
			
			public const int fdColoured = 2131230922;
			
			public const int fingerprint = 2131230923;
			
			public const int fingerprint_dialog_error = 2131230924;
			
			public const int fingerprint_dialog_fp_icon = 2131230925;
			
			public const int fixedtermdeposit = 2131230926;
			
			public const int frame1 = 2131230927;
			
			public const int frame2 = 2131230928;
			
			public const int frame3 = 2131230929;
			
			public const int frame4 = 2131230930;
			
			public const int FundTransRecepit = 2131230931;
			
			public const int FundTransViewMore = 2131230932;
			
			public const int Gold = 2131230933;
			
			public const int goldloan = 2131230934;
			
			public const int healthinsurance = 2131230935;
			
			public const int homebutton = 2131230936;
			
			public const int homeCard = 2131230937;
			
			public const int homeunselected = 2131230938;
			
			public const int hospital = 2131230939;
			
			public const int housing = 2131230940;
			
			public const int housingloan = 2131230941;
			
			public const int ic_arrow_down_24dp = 2131230942;
			
			public const int ic_call_answer = 2131230943;
			
			public const int ic_call_answer_low = 2131230944;
			
			public const int ic_call_answer_video = 2131230945;
			
			public const int ic_call_answer_video_low = 2131230946;
			
			public const int ic_call_decline = 2131230947;
			
			public const int ic_call_decline_low = 2131230948;
			
			public const int ic_clock_black_24dp = 2131230949;
			
			public const int ic_errorstatus = 2131230950;
			
			public const int ic_keyboard_black_24dp = 2131230951;
			
			public const int ic_mtrl_checked_circle = 2131230952;
			
			public const int ic_mtrl_chip_checked_black = 2131230953;
			
			public const int ic_mtrl_chip_checked_circle = 2131230954;
			
			public const int ic_mtrl_chip_close_circle = 2131230955;
			
			public const int ic_successstatus = 2131230956;
			
			public const int icon = 2131230957;
			
			public const int icon_about = 2131230958;
			
			public const int icon_feed = 2131230959;
			
			public const int IMPSBene = 2131230960;
			
			public const int info = 2131230961;
			
			public const int insurance = 2131230962;
			
			public const int internetbroadband = 2131230963;
			
			public const int interPayeeIcon = 2131230964;
			
			public const int intraPayeeIcon = 2131230965;
			
			public const int Jio = 2131230966;
			
			public const int kjsbsahayog = 2131230967;
			
			public const int ksw_md_thumb = 2131230968;
			
			public const int Land = 2131230969;
			
			public const int landline = 2131230970;
			
			public const int lifeInsurance = 2131230971;
			
			public const int loanaccountColoured = 2131230972;
			
			public const int LoanAccountView = 2131230973;
			
			public const int loandeposit = 2131230974;
			
			public const int loanrepayment = 2131230975;
			
			public const int locate = 2131230976;
			
			public const int locatorColoured = 2131230977;
			
			public const int loginbg = 2131230978;
			
			public const int Logo = 2131230979;
			
			public const int LogoShadow = 2131230980;
			
			public const int logout = 2131230981;
			
			public const int LpgGas = 2131230982;
			
			public const int managebene = 2131230983;
			
			public const int managebeneicon = 2131230984;
			
			public const int mapiconblack = 2131230985;
			
			public const int material_cursor_drawable = 2131230986;
			
			public const int material_ic_calendar_black_24dp = 2131230987;
			
			public const int material_ic_clear_black_24dp = 2131230988;
			
			public const int material_ic_edit_black_24dp = 2131230989;
			
			public const int material_ic_keyboard_arrow_left_black_24dp = 2131230990;
			
			public const int material_ic_keyboard_arrow_next_black_24dp = 2131230991;
			
			public const int material_ic_keyboard_arrow_previous_black_24dp = 2131230992;
			
			public const int material_ic_keyboard_arrow_right_black_24dp = 2131230993;
			
			public const int material_ic_menu_arrow_down_black_24dp = 2131230994;
			
			public const int material_ic_menu_arrow_up_black_24dp = 2131230995;
			
			public const int mobilephoneicon = 2131230996;
			
			public const int modifystandinginstatruction = 2131230997;
			
			public const int money = 2131230998;
			
			public const int mpinchangeicon = 2131230999;
			
			public const int mpinColoured = 2131231000;
			
			public const int mpinscreenbg = 2131231001;
			
			public const int mtrl_dialog_background = 2131231002;
			
			public const int mtrl_dropdown_arrow = 2131231003;
			
			public const int mtrl_ic_arrow_drop_down = 2131231004;
			
			public const int mtrl_ic_arrow_drop_up = 2131231005;
			
			public const int mtrl_ic_cancel = 2131231006;
			
			public const int mtrl_ic_error = 2131231007;
			
			public const int mtrl_navigation_bar_item_background = 2131231008;
			
			public const int mtrl_popupmenu_background = 2131231009;
			
			public const int mtrl_popupmenu_background_dark = 2131231010;
			
			public const int mtrl_tabs_default_indicator = 2131231011;
			
			public const int municipalservices = 2131231012;
			
			public const int Municipaltaxes = 2131231013;
			
			public const int Navigation = 2131231014;
			
			public const int navigation_empty_icon = 2131231015;
			
			public const int NEFTBene = 2131231016;
			
			public const int nefticon = 2131231017;
			
			public const int neftrtgsmanagebeneicon = 2131231018;
			
			public const int notification = 2131231019;
			
			public const int notification_action_background = 2131231020;
			
			public const int notification_bg = 2131231021;
			
			public const int notification_bg_low = 2131231022;
			
			public const int notification_bg_low_normal = 2131231023;
			
			public const int notification_bg_low_pressed = 2131231024;
			
			public const int notification_bg_normal = 2131231025;
			
			public const int notification_bg_normal_pressed = 2131231026;
			
			public const int notification_icon_background = 2131231027;
			
			public const int notification_template_icon_bg = 2131231028;
			
			public const int notification_template_icon_low_bg = 2131231029;
			
			public const int notification_tile_bg = 2131231030;
			
			public const int notify_panel_notification_icon_bg = 2131231031;
			
			public const int nricon = 2131231032;
			
			public const int OpenAc = 2131231033;
			
			public const int openfdicon = 2131231034;
			
			public const int otherbanktransfericon = 2131231035;
			
			public const int otherloan = 2131231036;
			
			public const int otppgbg = 2131231037;
			
			public const int ownaccfticon = 2131231038;
			
			public const int path = 2131231039;
			
			public const int payment = 2131231040;
			
			public const int PaymentIcon = 2131231041;
			
			public const int percent = 2131231042;
			
			public const int personal = 2131231043;
			
			public const int phone = 2131231044;
			
			public const int phoneblack = 2131231045;
			
			public const int pig = 2131231046;
			
			public const int piggybank = 2131231047;
			
			public const int PMBSY = 2131231048;
			
			public const int PMJJY = 2131231049;
			
			public const int positivepay = 2131231050;
			
			public const int positivepay1 = 2131231051;
			
			public const int positivepayColoured = 2131231052;
			
			public const int positivepayhistory = 2131231053;
			
			public const int positivepayhistoryColoured = 2131231054;
			
			public const int postpaidbill = 2131231055;
			
			public const int power = 2131231056;
			
			public const int preference_list_divider_material = 2131231057;
			
			public const int privacypolicy = 2131231058;
			
			public const int profile = 2131231059;
			
			public const int profileselected = 2131231060;
			
			public const int profileunselected = 2131231061;
			
			public const int Profnew = 2131231062;
			
			public const int qrunselected = 2131231063;
			
			public const int question = 2131231064;
			
			public const int rateofinterest = 2131231065;
			
			public const int rechargesuccess = 2131231066;
			
			public const int recurringdeposit = 2131231067;
			
			public const int Refresh = 2131231068;
			
			public const int Request = 2131231069;
			
			public const int requesticon = 2131231070;
			
			public const int roundedbg = 2131231071;
			
			public const int roundedbgdark = 2131231072;
			
			public const int rtgsicon = 2131231073;
			
			public const int rupeearrow = 2131231074;
			
			public const int rupeesymbol = 2131231075;
			
			public const int savings = 2131231076;
			
			public const int scannpay = 2131231077;
			
			public const int search = 2131231078;
			
			public const int searchicon = 2131231079;
			
			public const int secure = 2131231080;
			
			public const int SelfSurety = 2131231081;
			
			public const int servicesbutton = 2131231082;
			
			public const int servicesunselected = 2131231083;
			
			public const int setting = 2131231084;
			
			public const int Shadowlogo = 2131231085;
			
			public const int ShellLocater = 2131231086;
			
			public const int shopping = 2131231087;
			
			public const int showLessNew = 2131231088;
			
			public const int Showmmid = 2131231089;
			
			public const int showMorenewicon = 2131231090;
			
			public const int sidearrow = 2131231091;
			
			public const int social_security = 2131231092;
			
			public const int splash_screen = 2131231093;
			
			public const int standinginsticon = 2131231094;
			
			public const int standingInstructionicon = 2131231095;
			
			public const int statement = 2131231096;
			
			public const int Stock = 2131231097;
			
			public const int stopcheq = 2131231098;
			
			public const int stopcheque = 2131231099;
			
			public const int subscriptionfees = 2131231100;
			
			public const int sucesstick = 2131231101;
			
			public const int sucesstickfd = 2131231102;
			
			public const int SwitchUserButton = 2131231103;
			
			public const int tabbar = 2131231106;
			
			public const int tab_background_selected = 2131231104;
			
			public const int tab_background_unselected = 2131231105;
			
			public const int tds_certicate = 2131231107;
			
			public const int temDeposit = 2131231108;
			
			public const int test = 2131231109;
			
			public const int test_custom_background = 2131231110;
			
			public const int test_level_drawable = 2131231111;
			
			public const int time = 2131231112;
			
			public const int tooltip_frame_dark = 2131231113;
			
			public const int tooltip_frame_light = 2131231114;
			
			public const int tpinchangeicon = 2131231115;
			
			public const int tpinColoured = 2131231116;
			
			public const int tpinscreenbg = 2131231117;
			
			public const int travelloan = 2131231118;
			
			public const int Uninor = 2131231119;
			
			public const int unnamed = 2131231120;
			
			public const int unnamed2 = 2131231121;
			
			public const int unnamed2red = 2131231122;
			
			public const int unnamed2yellow = 2131231123;
			
			public const int unnamed3 = 2131231124;
			
			public const int unnamed3red = 2131231125;
			
			public const int unnamed3yellow = 2131231126;
			
			public const int unnamed4 = 2131231127;
			
			public const int unnamed4red = 2131231128;
			
			public const int unnamedyellow = 2131231129;
			
			public const int unnamedyellow2 = 2131231130;
			
			public const int updatekycicon = 2131231131;
			
			public const int upgreenarrow = 2131231132;
			
			public const int upi = 2131231133;
			
			public const int upi2 = 2131231134;
			
			public const int upredarrow = 2131231135;
			
			public const int userscreenbg = 2131231136;
			
			public const int Vectorpig = 2131231137;
			
			public const int Vehicle = 2131231138;
			
			public const int viewfdicon = 2131231139;
			
			public const int viewless = 2131231140;
			
			public const int viewmore = 2131231141;
			
			public const int viewStandingInstructionicon = 2131231142;
			
			public const int Viphone = 2131231143;
			
			public const int VN = 2131231144;
			
			public const int waterbill = 2131231145;
			
			public const int whatsapp = 2131231146;
			
			public const int withinbankfticon = 2131231147;
			
			public const int xamarin_logo = 2131231148;
			
			public const int youtubeRequest = 2131231149;
			public const int wrapper = 2131231150;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable()
			{
			}
		}
		public partial class Layout { public const int Tabbar = 2131492864; public const int Toolbar = 2131492865; }
	}
}
#pragma warning restore 1591

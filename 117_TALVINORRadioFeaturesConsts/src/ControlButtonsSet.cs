using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Контрольные кнопки
    /// </summary>
    [Serializable]
    public static class ControlButtonsSet
    {
        /// <summary>
        /// Keypad entry configuration
        /// </summary>
        public const string NumericKeypad = "RC_5TONEKEYPADSEL"; // bool 
        /// <summary>
        /// This key is read as an int, unlike the bool NumericKeypad above it. The identifier and
        /// the string are identical, so renaming the constant leaves the stored key unchanged, but
        /// editing the string breaks every saved setting that uses it.
        /// </summary>
        public const string RC_KEYPADLOCKOPTION = "RC_KEYPADLOCKOPTION"; // int

        /// <summary>
        /// Время нажатия кнопки для отправки аварийного вызова
        /// </summary>
        public const string EmergencyShortPressDuration_ms = "RC_EMSHRTKEYDUR"; // float
        //Насколько долго должна быть нажата кнопка, чтобы нажатие считалось длинным.
        public const string LongPressDuration_ms = "RC_LONGKEYDUR"; // float

        /// <summary>
        ///Delay between the two buttons being pressed to simulate a single press
        /// </summary>
        public const string DualKnobPressDuration_ms = "RC_CHBTDBCTMR"; //float

        /// <summary>
        /// Изменить активный канал радио
        /// </summary>
        public const string ChannelUp_DownviaKnob = "RC_CHUPDNFUNCEN"; // bool

        /// <summary>
        /// Короткое нажатие кнопки CBP_Top_F1 PM
        /// </summary>
        public const string OrangeButton = "CBP_TOPBTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки CBP_Top_F1 PM
        /// </summary>
        public const string OrangeButton_CBP_TOPBTNLONG = "CBP_TOPBTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки CBP_S1_F2
        /// </summary>
        public const string SideButton1 = "CBP_S1BTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки CBP_S1_F2
        /// </summary>
        public const string SideButton1_CBP_S1BTNLONG = "CBP_S1BTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки CBP_S2_F3
        /// </summary>
        public const string SideButton2 = "CBP_S2BTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки CBP_S2_F3
        /// </summary>
        public const string SideButton2_CBP_S2BTNLONG = "CBP_S2BTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки CBP_S3_F4
        /// </summary>
        public const string SideButton3 = "CBP_S3BTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки CBP_S3_F4
        /// </summary>
        public const string SideButton3_CBP_S3BTNLONG = "CBP_S3BTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки CBP_Up_Channel_F5
        /// </summary>
        public const string P1Button = "CBP_F1BTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки CBP_Up_Channel_F5 
        /// </summary>
        public const string P1Button_CBP_F1BTNLONG = "CBP_F1BTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки CBP_Dn_Channel_F6
        /// </summary>
        public const string P2Button = "CBP_F2BTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки CBP_Dn_Channel_F6
        /// </summary>
        public const string P2Button_CBP_F2BTNLONG = "CBP_F2BTNLONG"; // string

        /// <summary>
        /// Короткое нажатие нефиксированной блоки кнопки B1
        /// </summary>
        public const string FrontButton1 = "CBM_P1BTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие нефиксированной блоки кнопки B1
        /// </summary>
        public const string FrontButton1_CBM_P1BTNLONG = "CBM_P1BTNLONG"; // string

        /// <summary>
        /// Короткое нажатие нефиксированной блоки кнопки B2
        /// </summary>
        public const string FrontButton2 = "CBM_P2BTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие нефиксированной блоки кнопки B2
        /// </summary>
        public const string FrontButton2_CBM_P2BTNLONG = "CBM_P2BTNLONG"; // string

        /// <summary>
        /// Короткое нажатие нефиксированной блоки кнопки B3
        /// </summary>
        public const string FrontButton3 = "CBM_P3BTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие нефиксированной блоки кнопки B3
        /// </summary>
        public const string FrontButton3_CBM_P3BTNLONG = "CBM_P3BTNLONG"; // string

        /// <summary>
        /// Короткое нажатие нефиксированной блоки кнопки B4
        /// </summary>
        public const string FrontButton4 = "CBM_P4BTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие нефиксированной блоки кнопки B4
        /// </summary>
        public const string FrontButton4_CBM_P4BTNLONG = "CBM_P4BTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки справа CBP_Orange
        /// </summary>
        public const string OrangeButton_CBP_ACCYORGBTNSHORT = "CBP_ACCYORGBTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки справа CBP_Orange
        /// </summary>
        public const string OrangeButton_CBP_ACCYORGBTNLONG = "CBP_ACCYORGBTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки справа CBP_NO dot 
        /// </summary>
        public const string NoDotButton = "CBP_ACCYNODOTBTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки справа CBP_NO dot 
        /// </summary>
        public const string NoDotButton_CBP_ACCYNODOTBTNLONG = "CBP_ACCYNODOTBTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки справа CBP_1 dot 
        /// </summary>>
        public const string S_1_DotButton = "CBP_ACCY1DOTBTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки справа CBP_1 dot 
        /// </summary>>
        public const string S_1_DotButton_CBP_ACCY1DOTBTNLONG = "CBP_ACCY1DOTBTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки справа CBP_2 dot 
        /// </summary>>
        public const string S_2_DotButton = "CBP_ACCY2DOTBTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки справа CBP_2 dot 
        /// </summary>>
        public const string S_2_DotButton_CBP_ACCY2DOTBTNLONG = "CBP_ACCY2DOTBTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки справа CBP_3 dot 
        /// </summary>>
        public const string S_3_DotButton = "CBP_ACCESSORY3DOTSHORTPRESSFUNCTION"; // string
        /// <summary>
        /// Длинное нажатие кнопки справа CBP_3 dot 
        /// </summary>>
        public const string S_3_DotButton_CBP_ACCESSORY3DOTLONGPRESSFUNCTION = "CBP_ACCESSORY3DOTLONGPRESSFUNCTION"; // string

        /// <summary>
        /// Короткое нажатие кнопки слева сверху
        /// </summary>
        public const string FrontLeftButton = "CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION"; // string
        /// <summary>
        /// Длинное нажатие кнопки слева сверху
        /// </summary>
        public const string FrontLeftButton_CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION = "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION"; // string

        /// <summary>
        /// Короткое нажатие кнопки FrontRight
        /// </summary>
        public const string FrontRightButton = "CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION"; // string
        /// <summary>
        /// Длинное нажатие кнопки FrontRight
        /// </summary>
        public const string FrontRightButton_CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION = "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION"; // string

        // Бюджетная блока
        /// <summary>
        /// Короткое нажатие кнопки А  // ( CBM_ACCESSORY_NODOT_BUTTON_SHORT_PRESS_FUNCTION)
        /// </summary>
        public const string NoDot_AButton = "CBM_ACCYNODOTBTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки А
        /// </summary>
        public const string NoDot_AButton_CBM_ACCYNODOTBTNLONG = "CBM_ACCYNODOTBTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки В //(CBM_ACCESSORY_1_DOT_BUTTON_SHORT_PRESS_FUNCTION)
        /// </summary>
        public const string S_1_Dot_BButton = "CBM_ACCY1DOTBTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки В
        /// </summary>
        public const string S_1_Dot_BButton_CBM_ACCY1DOTBTNLONG = "CBM_ACCY1DOTBTNLONG"; // string

        /// <summary>
        /// Короткое нажатие кнопки  С //(CBM_ACCESSORY_2_DOT_BUTTON_SHORT_PRESS_FUNCTION)
        /// </summary>
        public const string S_2_Dot_CButton = "CBM_ACCY2DOTBTNSHORT"; // string
        /// <summary>
        /// Длинное нажатие кнопки  С
        /// </summary>
        public const string S_2_Dot_CButton_CBM_ACCY2DOTBTNLONG = "CBM_ACCY2DOTBTNLONG"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки справа CBP_Top_F1 PM
        /// </summary>
        public const string CBP_TOPBTNBCO = "CBP_TOPBTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки CBP_S1_F2
        /// </summary>
        public const string CBP_S1BTNBCO = "CBP_S1BTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки CBP_S2_F3
        /// </summary>
        public const string CBP_S2BTNBCO = "CBP_S2BTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки CBP_S3_F4
        /// </summary>
        public const string CBP_S3BTNBCO = "CBP_S3BTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки CBP_Up_Channel_F5
        /// </summary>
        public const string CBP_F1BTNBCO = "CBP_F1BTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки CBP_Dn_Channel_F6
        /// </summary>
        public const string CBP_F2BTNBCO = "CBP_F2BTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки справа CBP_NO dot 
        /// </summary>
        public const string CBP_ACCYNODOTBTNBCO = "CBP_ACCYNODOTBTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки справа CBP_1 dot
        /// </summary>>
        public const string CBP_ACCY1DOTBTNBCO = "CBP_ACCY1DOTBTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки справа CBP_2 dot
        /// </summary>>
        public const string CBP_ACCY2DOTBTNBCO = "CBP_ACCY2DOTBTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки справа CBP_Orange
        /// </summary>
        public const string CBP_ACCYORGBTNBCO = "CBP_ACCYORGBTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки справа CBP_3 dot
        /// </summary>>
        public const string CBP_ACCESSORY3DOTBUTTONBCO = "CBP_ACCESSORY3DOTBUTTONBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки слева сверху
        /// </summary>
        public const string CBP_ACCESSORYFRONTLEFTBUTTONBCO = "CBP_ACCESSORYFRONTLEFTBUTTONBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки FrontRight
        /// </summary>
        public const string CBP_ACCESSORYFRONTRIGHTBUTTONBCO = "CBP_ACCESSORYFRONTRIGHTBUTTONBCO"; // string


        /// <summary>
        /// ПОДСВЕТКА кнопки B1
        /// </summary>
        public const string CBM_P1BTNBCO = "CBM_P1BTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки B2
        /// </summary>
        public const string CBM_P2BTNBCO = "CBM_P2BTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки B3
        /// </summary>
        public const string CBM_P3BTNBCO = "CBM_P3BTNBCO"; // string

        /// <summary>
        /// ПОДСВЕТКА кнопки B4
        /// </summary>
        public const string CBM_P4BTNBCO = "CBM_P4BTNBCO"; // string

        /// <summary>
        /// Подсвет кнопки А
        /// </summary>
        public const string CBM_ACCYNODOTBTNBCO = "CBM_ACCYNODOTBTNBCO"; // string

        /// <summary>
        /// Подсвет кнопки В              
        /// </summary>
        public const string CBM_ACCY1DOTBTNBCO = "CBM_ACCY1DOTBTNBCO"; // string

        /// <summary>
        /// Подсвет кнопки С
        /// </summary>
        public const string CBM_ACCY2DOTBTNBCO = "CBM_ACCY2DOTBTNBCO"; // string

        /// <summary>
        /// Short push the left orange button
        /// </summary>
        public const string OrangeButton_TBP_TOPBTNSHORT = "TBP_TOPBTNSHORT"; // string
        /// <summary>
        /// Long push the left orange button
        /// </summary>
        public const string OrangeButton_TBP_TOPBTNLONG = "TBP_TOPBTNLONG"; // string

        /// <summary>
        /// Short push the first side button
        /// </summary>
        public const string SideButton1_TBP_S1BTNSHORT = "TBP_S1BTNSHORT"; // string
        /// <summary>
        /// Long push the first side button 
        /// </summary>
        public const string SideButton1_TBP_S1BTNLONG = "TBP_S1BTNLONG"; // string

        /// <summary>
        /// Short push the second side button
        /// </summary>
        public const string SideButton2_TBP_S2BTNSHORT = "TBP_S2BTNSHORT"; // string
        /// <summary>
        /// Long push the second side button 
        /// </summary>
        public const string SideButton2_TBP_S2BTNLONG = "TBP_S2BTNLONG"; // string

        /// <summary>
        /// Short push the third side button 
        /// </summary>
        public const string SideButton3_TBP_S3BTNSHORT = "TBP_S3BTNSHORT"; // string
        /// <summary>
        /// Long push the third side button 
        /// </summary>
        public const string SideButton3_TBP_S3BTNLONG = "TBP_S3BTNLONG"; // string

        /// <summary>
        /// Short push the first front button 
        /// </summary>
        public const string FrontButton1_TBP_F1BTNSHORT = "TBP_F1BTNSHORT"; // string
        /// <summary>
        /// Long push the first front button 
        /// </summary>
        public const string FrontButton1_TBP_F1BTNLONG = "TBP_F1BTNLONG"; // string

        /// <summary>
        /// Short push the second front button 
        /// </summary>
        public const string FrontButton2_TBP_F2BTNSHORT = "TBP_F2BTNSHORT"; // string
        /// <summary>
        /// Long push the second front button 
        /// </summary>
        public const string FrontButton2_TBP_F2BTNLONG = "TBP_F2BTNLONG"; // string

        /// <summary>
        /// Short push the first flexible button
        /// </summary>
        public const string FrontButton1_TBM_P1BTNSHORT = "TBM_P1BTNSHORT"; // string
        /// <summary>
        /// Long push the first flexible button
        /// </summary>
        public const string FrontButton1_TBM_P1BTNLONG = "TBM_P1BTNLONG"; // string

        /// <summary>
        /// Short push the second flexible button
        /// </summary>
        public const string FrontButton2_TBM_P2BTNSHORT = "TBM_P2BTNSHORT"; // string
        /// <summary>
        /// Long push the second flexible button
        /// </summary>
        public const string FrontButton2_TBM_P2BTNLONG = "TBM_P2BTNLONG"; // string

        /// <summary>
        /// Short push the third flexible button
        /// </summary>
        public const string FrontButton3_TBM_P3BTNSHORT = "TBM_P3BTNSHORT"; // string
        /// <summary>
        /// Long push the third flexible button
        /// </summary>
        public const string FrontButton3_TBM_P3BTNLONG = "TBM_P3BTNLONG"; // string

        /// <summary>
        /// Short push the forth flexible button
        /// </summary>
        public const string FrontButton4_TBM_P4BTNSHORT = "TBM_P4BTNSHORT"; // string
        /// <summary>
        /// Long push the forth flexible button
        /// </summary>
        public const string FrontButton4_TBM_P4BTNLONG = "TBM_P4BTNLONG"; // string

        /// <summary>
        /// Short push the right orange button
        /// </summary>
        public const string OrangeButton_TBP_ACCYORGBTNSHORT = "TBP_ACCYORGBTNSHORT"; // string
        /// <summary>
        /// Long push the right orange button
        /// </summary>
        public const string OrangeButton_TBP_ACCYORGBTNLONG = "TBP_ACCYORGBTNLONG"; // string

        /// <summary>
        /// Short press of the Companion Top Button “Nodot”
        /// </summary>
        public const string NoDotButton_TBP_ACCYNODOTBTNSHORT = "TBP_ACCYNODOTBTNSHORT"; // string
        /// <summary>
        /// Long press of the Companion Top Button “Nodot”
        /// </summary>
        public const string NoDotButton_TBP_ACCYNODOTBTNLONG = "TBP_ACCYNODOTBTNLONG"; // string

        /// <summary>
        /// Short press of the Companion Top Button “1Dot”
        /// </summary>
        public const string S_1_DotButton_TBP_ACCY1DOTBTNSHORT = "TBP_ACCY1DOTBTNSHORT"; // string
        /// <summary>
        /// Long press of the Companion Top Button “1Dot”
        /// </summary>
        public const string S_1_DotButton_TBP_ACCY1DOTBTNLONG = "TBP_ACCY1DOTBTNLONG"; // string

        /// <summary>
        /// Short press of the Companion Top Button “2Dots”
        /// </summary>
        public const string S_2_DotButton_TBP_ACCY2DOTBTNSHORT = "TBP_ACCY2DOTBTNSHORT"; // string
        /// <summary>
        /// Long press of the Companion Top Button “2Dots”
        /// </summary>
        public const string S_2_DotButton_TBP_ACCY2DOTBTNLONG = "TBP_ACCY2DOTBTNLONG"; // string

        /// <summary>
        /// Short press of the Companion Mic Button “Nodot”
        /// </summary>
        public const string NoDotButton_TBM_ACCYNODOTBTNSHORT = "TBM_ACCYNODOTBTNSHORT"; // string
        /// <summary>
        /// Long press of the Companion Mic Button “Nodot”
        /// </summary>
        public const string NoDotButton_TBM_ACCYNODOTBTNLONG = "TBM_ACCYNODOTBTNLONG"; // string

        /// <summary>
        /// Short press of the Companion Mic Button “1Dot”
        /// </summary>
        public const string S_1_DotButton_TBM_ACCY1DOTBTNSHORT = "TBM_ACCY1DOTBTNSHORT"; // string
        /// <summary>
        /// Long press of the Companion Mic Button “1Dot”
        /// </summary>
        public const string S_1_DotButton_TBM_ACCY1DOTBTNLONG = "TBM_ACCY1DOTBTNLONG"; // string

        /// <summary>
        /// Short press of the Companion Mic Button “2Dots”
        /// </summary>
        public const string S_2_DotButton_TBM_ACCY2DOTBTNSHORT = "TBM_ACCY2DOTBTNSHORT"; // string
        /// <summary>
        /// Long press of the Companion Mic Button “2Dots”
        /// </summary>
        public const string S_2_DotButton_TBM_ACCY2DOTBTNLONG = "TBM_ACCY2DOTBTNLONG"; // string

        /// <summary>
        /// Companion Top Button backlighting “Orange”
        /// </summary>
        public const string TBP_TOPBTNBCO = "TBP_TOPBTNBCO"; // string

        /// <summary>
        /// Companion Top Button backlighting “S_1”
        /// </summary>
        public const string TBP_S1BTNBCO = "TBP_S1BTNBCO"; // string

        /// <summary>
        /// Companion Top Button backlighting “S_2”
        /// </summary>
        public const string TBP_S2BTNBCO = "TBP_S2BTNBCO"; // string

        /// <summary>
        /// Companion Top Button backlighting “S_3”
        /// </summary>
        public const string TBP_S3BTNBCO = "TBP_S3BTNBCO"; // string

        /// <summary>
        /// Companion Top Button backlighting “F_1”
        /// </summary>
        public const string TBP_F1BTNBCO = "TBP_F1BTNBCO"; // string

        /// <summary>
        /// Companion Top Button backlighting “F_2”
        /// </summary>
        public const string TBP_F2BTNBCO = "TBP_F2BTNBCO"; // string

        /// <summary>
        /// Companion Top Button backlighting “NO Dot”
        /// </summary>
        public const string TBP_ACCYNODOTBTNBCO = "TBP_ACCYNODOTBTNBCO"; // string

        /// <summary>
        /// Companion Top Button backlighting “1 Dot”
        /// </summary>
        public const string TBP_ACCY1DOTBTNBCO = "TBP_ACCY1DOTBTNBCO"; // string

        /// <summary>
        /// Companion Top Button backlighting “2 Dots”
        /// </summary>
        public const string TBP_ACCY2DOTBTNBCO = "TBP_ACCY2DOTBTNBCO"; // string

        /// <summary>
        /// Companion Top Button backlighting “Orange”
        /// </summary>
        public const string TBP_ACCYORGBTNBCO = "TBP_ACCYORGBTNBCO"; // string

        /// <summary>
        /// Companion Mic Button backlighting “F_1”
        /// </summary>
        public const string TBM_P1BTNBCO = "TBM_P1BTNBCO"; // string

        /// <summary>
        /// Companion Mic Button backlighting “F_2”
        /// </summary>
        public const string TBM_P2BTNBCO = "TBM_P2BTNBCO"; // string

        /// <summary>
        /// Companion Mic Button backlighting “F_3”
        /// </summary>
        public const string TBM_P3BTNBCO = "TBM_P3BTNBCO"; // string

        /// <summary>
        /// Companion Mic Button backlighting “F_4”
        /// </summary>
        public const string TBM_P4BTNBCO = "TBM_P4BTNBCO"; // string

        /// <summary>
        /// Companion Mic Button backlighting “Nodot”
        /// </summary>
        public const string TBM_ACCYNODOTBTNBCO = "TBM_ACCYNODOTBTNBCO"; // string

        /// <summary>
        /// Companion Mic Button backlighting “1Dot”
        /// </summary>
        public const string TBM_ACCY1DOTBTNBCO = "TBM_ACCY1DOTBTNBCO"; // string

        /// <summary>
        /// Companion Mic Button backlighting “2Dots”
        /// </summary>
        public const string TBM_ACCY2DOTBTNBCO = "TBM_ACCY2DOTBTNBCO"; // string

        /// <summary>
        /// Усиление громкости
        /// </summary>
        public const string SURC_VOLUMEBOOST = "SURC_VOLUMEBOOST"; // bool

        /// <summary>
        /// Action of the second click on the volume button
        /// </summary>
        public const string CBP_VOLUME2NDCLICKACTION = "CBP_VOLUME2NDCLICKACTION"; // string
        /// <summary>
        /// Colors of the second click on the volume button
        /// </summary>
        public const string CBP_VOLUME2NDCLICKBCO = "CBP_VOLUME2NDCLICKBCO"; // string
    }
}

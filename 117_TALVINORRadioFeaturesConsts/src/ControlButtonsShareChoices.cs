using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Кнопки управления, имена опций
    /// </summary>
    [Serializable]
    public static class ControlButtonsShareChoices
    {
        /// <summary>
        /// Переключение подсветки дисплея
        /// </summary>
        public const string TGLBCKLGHTONOFF = "TGLBCKLGHTONOFF"; //value
        /// <summary>
        /// Включить режим мониторинга
        /// </summary>
        public const string TGLMNTRONOFF = "TGLMNTRONOFF"; //value
        /// <summary>
        /// Включить/выключить функцию повтора
        /// </summary>
        public const string TGLRPTRTLKARD = "TGLRPTRTLKARD"; //value
        /// <summary>
        /// Переключить режим сканирования вкл./выкл.
        /// </summary>
        public const string TGLSCANONOFF = "TGLSCANONOFF"; //value
        /// <summary>
        /// Переключить выходную мощность радио  high/low.
        /// </summary>
        public const string TGLHILOWPWR = "TGLHILOWPWR"; //value

        /// <summary>
        /// Свойство "Функция задержки назойливого звука"
        /// </summary>
        public const string NUISANCEDEL = "NUISANCEDEL"; //value
        /// <summary>
        /// Choice values are written into the string-typed button settings in ControlButtonsSet.
        /// Changing the text therefore stops existing assignments from matching this entry.
        /// </summary>
        public const string KYPDLOCK = "KYPDLOCK";
        /// <summary>
        /// This is the choice for a button with no function. It is a named value, so an empty or
        /// null string is not equivalent to it and is not a substitute for it.
        /// </summary>
        public const string UNASSIGNED = "UNASSIGNED";

        /// <summary>
        /// Включить/выключить аварийный режим
        /// </summary>
        public const string EMERGENCYON = "EMERGENCYON"; //value

        /// <summary>
        /// Переключение порога шумоподавления (узкий/нормальный)
        /// </summary>
        public const string TGLTGHTNORMSQLCH = "TGLTGHTNORMSQLCH"; //value
        /// <summary>
        /// This constant has no trailing value marker, unlike most entries in this class. Keep that
        /// difference in mind before treating every constant here as an assignable choice.
        /// </summary>
        public const string REMOTE_VOICE_DEKEY = "REMOTE_VOICE_DEKEY";
        /// <summary>
        /// The key text must match byte for byte. Comparisons on const strings are ordinal and
        /// case-sensitive unless the caller chooses otherwise.
        /// </summary>
        public const string TGPRVSERVONOFF = "TGPRVSERVONOFF";
        /// <summary>
        /// This is a value marker entry. Its spelling is part of the stored data, so leave it
        /// exactly as written.
        /// </summary>
        public const string QUCKTEXT = "QUCKTEXT"; //value

        /// <summary>
        /// Удаленный мониторинг
        /// </summary>
        public const string REMTEMNTR = "REMTEMNTR"; //value
        /// <summary>
        /// Like the entries below it without a value marker, this one is declared but marked
        /// differently from the assignable choices.
        /// </summary>
        public const string RADIOCHCK = "RADIOCHCK";
        /// <summary>
        /// This string is distinct from RADIODISABLED below, so the two keys never compare equal.
        /// </summary>
        public const string RADIOENABLE = "RADIOENABLE";
        /// <summary>
        /// This string is kept separate from RADIOENABLE. Each one is matched on its own text.
        /// </summary>
        public const string RADIODISABLED = "RADIODISABLED";
        /// <summary>
        /// Use the name exactly as written. The stored text is the three letters shown.
        /// </summary>
        public const string UCL = "UCL";
        /// <summary>
        /// This is a value marker choice. It is distinct from ZONETOGGLE further down, which
        /// carries no marker.
        /// </summary>
        public const string ZONESCROLL = "ZONESCROLL";//value
        /// <summary>
        /// This entry has no value marker. Its text equals its identifier, as with every constant
        /// in this class.
        /// </summary>
        public const string MANUALDIALPRVTE = "MANUALDIALPRVTE";

        /// <summary>
        /// Включение/выключение режима VOX в радио
        /// </summary>
        public const string TOGGLEVOX = "TOGGLEVOX"; //value


        /// <summary>
        /// Вызов 1 
        /// </summary>
        public const string ONETCHCALL1 = "ONETCHCALL1"; //value

        /// <summary>
        /// Вызов 2 
        /// </summary>
        public const string ONETCHCALL2 = "ONETCHCALL2"; //value

        /// <summary>
        /// Вызов 3 
        /// </summary>
        public const string ONETCHCALL3 = "ONETCHCALL3"; // value

        /// <summary>
        /// Вызов 4 
        /// </summary>
        public const string ONETCHCALL4 = "ONETCHCALL4"; // value

        /// <summary>
        /// Вызов 5 
        /// </summary>
        public const string ONETCHCALL5 = "ONETCHCALL5"; // value

        /// <summary>
        /// Вызов 6 
        /// </summary>
        public const string ONETCHCALL6 = "ONETCHCALL6"; // value

        /// <summary>
        /// The six TGOPTBOARD entries differ only by their trailing digit, 1 to 6. Any code that
        /// builds the key from an index must use that same 1-based numbering.
        /// </summary>
        public const string TGOPTBOARD1 = "TGOPTBOARD1"; // value
        /// <summary>
        /// This is the second of the six numbered option-board choices.
        /// </summary>
        public const string TGOPTBOARD2 = "TGOPTBOARD2"; // value
        /// <summary>
        /// This is the third of the six numbered option-board choices.
        /// </summary>
        public const string TGOPTBOARD3 = "TGOPTBOARD3"; // value
        /// <summary>
        /// This is the fourth of the six numbered option-board choices.
        /// </summary>
        public const string TGOPTBOARD4 = "TGOPTBOARD4"; // value
        /// <summary>
        /// This is the fifth of the six numbered option-board choices.
        /// </summary>
        public const string TGOPTBOARD5 = "TGOPTBOARD5"; // value
        /// <summary>
        /// This is the last numbered entry. No seventh key exists, so an index of 7 matches nothing
        /// here.
        /// </summary>
        public const string TGOPTBOARD6 = "TGOPTBOARD6"; // value


        /// <summary>
        /// Имитация короткого нажатия кнопки
        /// </summary>
        public const string VIOBTN1 = "VIOBTN1"; // value

        /// <summary>
        /// Имитация второго короткого нажатия кнопки
        /// </summary>
        public const string VIOBTN2 = "VIOBTN2"; // value

        /// <summary>
        /// Имитация длительного нажатия кнопки
        /// </summary>
        public const string VIOBTN3 = "VIOBTN3"; // value

        /// <summary>
        /// Включение и выключение режима генератора оповещения
        /// </summary>
        public const string TGALTTONEONOFF = "TGALTTONEONOFF"; // value

        /// <summary>
        /// Включение и выключение режима блокировки сайта
        /// </summary>
        public const string SITELOCKONOFF = "SITELOCKONOFF"; // value

        /// <summary>
        /// Включение/выключение роуминга
        /// </summary>
        public const string ROAMONOFF = "ROAMONOFF"; // value

        /// <summary>
        /// Выключить аварийный режим
        /// </summary>
        public const string EMERGENCYOFF = "EMERGENCYOFF"; // value


        /// <summary>
        /// The string is compared as stored text. Changing its case or spelling orphans any button
        /// already set to it.
        /// </summary>
        public const string PHONECALL = "PHONECALL"; //value
        /// <summary>
        /// This is a value marker choice. It is stored in the same way as the others.
        /// </summary>
        public const string RADIOALIAS = "RADIOALIAS"; //value
        /// <summary>
        /// This is a value marker choice. Its spelling is part of the data format.
        /// </summary>
        public const string TGLRADIOACCSPK = "TGLRADIOACCSPK"; //value
        /// <summary>
        /// This entry has no value marker. It is distinct from PHONECALL and PHONEEXIT, and each
        /// key is matched independently.
        /// </summary>
        public const string PHONEMANUALDIAL = "PHONEMANUALDIAL";
        /// <summary>
        /// Keep the spelling exactly as written. It is the stored key and must not be corrected in
        /// place.
        /// </summary>
        public const string TGLHOWLINGSUPRESSOR = "TGLHOWLINGSUPRESSOR"; //value
        /// <summary>
        /// This is a value marker choice. It is distinct from SITEDISPLAY below.
        /// </summary>
        public const string DISPSITEALIAS = "DISPSITEALIAS"; //value
        /// <summary>
        /// This entry has no value marker. It is distinct from ZONESCROLL above.
        /// </summary>
        public const string ZONETOGGLE = "ZONETOGGLE";
        /// <summary>
        /// This string is distinct from BATTINDICATOR further down, so the two never match each
        /// other.
        /// </summary>
        public const string BATTERYIND = "BATTERYIND"; //value
        /// <summary>
        /// This entry has no value marker. Its text equals its identifier.
        /// </summary>
        public const string PHONEEXIT = "PHONEEXIT";
        /// <summary>
        /// This is a value marker choice. It is distinct from MSGUPDATE below.
        /// </summary>
        public const string MESSAGE = "MESSAGE"; //value

        /// <summary>
        /// Переключение звука/вкл/выкл
        /// </summary>
        public const string BLUTTHHEADAUDSWCH = "BLUTTHHEADAUDSWCH"; //value
        /// <summary>
        /// This is a value marker choice. It is matched on the exact text shown.
        /// </summary>
        public const string CHNANNCMNT = "CHNANNCMNT"; //value
        /// <summary>
        /// This is a value marker choice. The stored key equals the identifier.
        /// </summary>
        public const string TOGDAYNIGHTDISP = "TOGDAYNIGHTDISP"; //value
        /// <summary>
        /// This is a value marker choice. The stored key equals the identifier.
        /// </summary>
        public const string TOGMIKEAGCONOFF = "TOGMIKEAGCONOFF"; //value
        /// <summary>
        /// This is a value marker choice. It is distinct from TOGGLEVOX above.
        /// </summary>
        public const string TOGVOXANNONOFF = "TOGVOXANNONOFF"; //value
        /// <summary>
        /// This entry has no value marker. Its text equals its identifier.
        /// </summary>
        public const string CALLLOGACC = "CALLLOGACC";
        /// <summary>
        /// This string is distinct from CALLALRT further down. Each one is matched only by its own
        /// exact text.
        /// </summary>
        public const string CALLALERT = "CALLALERT"; //value
        /// <summary>
        /// Use the name as it stands. The stored key is the five letters shown.
        /// </summary>
        public const string IATOG = "IATOG"; //value
        /// <summary>
        /// This is a value marker choice. The stored key equals the identifier.
        /// </summary>
        public const string BRIGHTNESS = "BRIGHTNESS"; //value
        /// <summary>
        /// This constant and the next use underscores, unlike most keys here. The underscores are
        /// part of the stored text.
        /// </summary>
        public const string BTN_PRESS_FUNC_ACTION_LIST = "BTN_PRESS_FUNC_ACTION_LIST"; //value
        /// <summary>
        /// The underscores are part of the key. Removing them would break the match.
        /// </summary>
        public const string BTN_PRESS_FUNC_JOB_TICKETS = "BTN_PRESS_FUNC_JOB_TICKETS"; //value
        /// <summary>
        /// This entry has no value marker. Its text equals its identifier.
        /// </summary>
        public const string RINGTONESTYLE = "RINGTONESTYLE";
        /// <summary>
        /// This is a value marker choice. The stored key equals the identifier.
        /// </summary>
        public const string NOTIFICATIONS = "NOTIFICATIONS"; //value

        /// <summary>
        /// Flexible Rx List 
        /// </summary>
        public const string FLEXIBLERXLIST = "FLEXIBLERXLIST"; //value
        /// <summary>
        /// This is a value marker choice. The stored key equals the identifier.
        /// </summary>
        public const string TOGCALLFWDSTT = "TOGCALLFWDSTT"; //value
        /// <summary>
        /// This is a value marker choice. It is distinct from STATUSUPDATE below.
        /// </summary>
        public const string STATUSLST = "STATUSLST"; //value
        /// <summary>
        /// This is a value marker choice. The stored key equals the identifier.
        /// </summary>
        public const string GPSONOFF = "GPSONOFF"; //value
        /// <summary>
        /// This is a value marker choice. It is matched on the full text shown.
        /// </summary>
        public const string TGLDYNAMICDISTORTIONCONTROL = "TGLDYNAMICDISTORTIONCONTROL"; //value
        /// <summary>
        /// This key pairs with BLUTTHDCNN on the next line. The two differ by a single letter, so
        /// compare them exactly.
        /// </summary>
        public const string BLUTTHCNN = "BLUTTHCNN"; //value
        /// <summary>
        /// This key differs from BLUTTHCNN only by the added D.
        /// </summary>
        public const string BLUTTHDCNN = "BLUTTHDCNN"; //value
        /// <summary>
        /// This entry has no value marker. Its string is distinct from BATTERYIND.
        /// </summary>
        public const string BATTINDICATOR = "BATTINDICATOR";
        /// <summary>
        /// This is a value marker choice. It is distinct from BLUTTHDCNN above.
        /// </summary>
        public const string BLUTTHDISCTOG = "BLUTTHDISCTOG"; //value
        /// <summary>
        /// This entry has no value marker. Its text equals its identifier.
        /// </summary>
        public const string MANDOWN = "MANDOWN";
        /// <summary>
        /// Keep the spelling as written. It is the stored key.
        /// </summary>
        public const string TGLSCRAMLING = "TGLSCRAMLING"; //value
        /// <summary>
        /// This is a value marker choice. It is distinct from TGLSCRAMLING above.
        /// </summary>
        public const string TOGSCMBLCODE = "TOGSCMBLCODE"; //value

        /// <summary>
        /// Воспроизвести сообщение TTS
        /// </summary>
        public const string REPLAYTTSMSG = "REPLAYTTSMSG";

        /// <summary>
        /// Доступ к контактам
        /// </summary>
        public const string CONTACTS = "CONTACTS"; //value
        /// <summary>
        /// This entry has no value marker. It is distinct from PHONECALL and the other PHONE keys.
        /// </summary>
        public const string PHONE = "PHONE";
        /// <summary>
        /// This entry has no value marker. Its text equals its identifier.
        /// </summary>
        public const string TXINHIBIT = "TXINHIBIT";
        /// <summary>
        /// This entry has no value marker. It is distinct from TGLMNTRONOFF and REMTEMNTR.
        /// </summary>
        public const string PERMMNTR = "PERMMNTR";
        /// <summary>
        /// Use the name as it stands. The stored key is the text shown.
        /// </summary>
        public const string HRNLGTTGL = "HRNLGTTGL";
        /// <summary>
        /// This entry has no value marker. It is distinct from TGLBCKLGHTONOFF.
        /// </summary>
        public const string BACKLIGHT = "BACKLIGHT";

        /// <summary>
        /// Переключение внутреннего PA вкл/выкл (ON/OFF)
        /// </summary>
        public const string TGLINTRNLPAONOFF = "TGLINTRNLPAONOFF"; //value

        /// <summary>
        /// Переключение внешнего PA вкл/выкл (ON/OFF)
        /// </summary>
        public const string TGLEXTNLPAONONFF = "TGLEXTNLPAONONFF"; //value

        /// <summary>
        /// Переключение внутреннего PA вкл/выкл
        /// </summary>
        public const string TOGINTPAONOFF = "TOGINTPAONOFF"; //value

        /// <summary>
        /// Переключение внешнего PA вкл/выкл
        /// </summary>
        public const string TOGEXTPAONOFF = "TOGEXTPAONOFF"; //value

        /// <summary>
        /// Channel_Up (Следующий канал TRx)
        /// </summary>
        public const string CHANNELUP = "CHANNELUP"; //value

        /// <summary>
        /// Channel_Down (Предыдущий канал TRx)
        /// </summary>
        public const string CHANNELDOWN = "CHANNELDOWN"; //value
        /// <summary>
        /// This is a value marker choice. It is distinct from MANUALDIALPRVTE.
        /// </summary>
        public const string PRIVCALL = "PRIVCALL"; //value
        /// <summary>
        /// This is a value marker choice. It is distinct from MESSAGE.
        /// </summary>
        public const string MSGUPDATE = "MSGUPDATE"; //value
        /// <summary>
        /// This is a value marker choice. It is distinct from DISPSITEALIAS.
        /// </summary>
        public const string SITEDISPLAY = "SITEDISPLAY"; //value
        /// <summary>
        /// This is a value marker choice. The stored key equals the identifier.
        /// </summary>
        public const string SITESEARCH = "SITESEARCH"; //value
        /// <summary>
        /// This is a value marker choice. It is distinct from STATUSLST.
        /// </summary>
        public const string STATUSUPDATE = "STATUSUPDATE"; //value
        /// <summary>
        /// This string is distinct from CALLALERT, which has an extra E, and each is matched only
        /// by its own text.
        /// </summary>
        public const string CALLALRT = "CALLALRT"; //value


        /// <summary>
        /// Включение/выключение определения местоположения в помещении
        /// </summary>
        public const string INDOORLOCATIONONOFF = "INDOORLOCATIONONOFF"; //value

        /// <summary>
        /// Включение/выключение Wi-Fi
        /// </summary>
        public const string TOGGLEWIFIONOFF = "TOGGLEWIFIONOFF"; //value

        /// <summary>
        /// Задача радио
        /// </summary>
        public const string WAVERADIOTOGGLE = "WAVERADIOTOGGLE"; //value

        /// <summary>
        /// Переключение приоритетного состояния вызова
        /// </summary>
        public const string TOGGLECALLPRIORITYLEVEL = "TOGGLECALLPRIORITYLEVEL"; //value

        /// <summary>
        /// голосовое управление
        /// </summary>
        public const string VOICECONTROLACTIVATION = "VOICECONTROLACTIVATION"; //value

        /// <summary>
        /// Объявить состояние Wi-Fi
        /// </summary>
        public const string WIFISTATUSANNOUNCEMENT = "WIFISTATUSANNOUNCEMENT"; //value
    }
}

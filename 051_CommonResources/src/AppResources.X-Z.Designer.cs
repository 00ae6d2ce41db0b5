namespace CommonResources {
    public partial class AppResources {

            public static string XTL2500_588008_000480 {
            get {
                    return ResourceManager.GetString("XTL2500_588008_000480", resourceCulture);
            }
        }
        
        public static string XTL2500_ID {
            get {
                return ResourceManager.GetString("XTL2500_ID", resourceCulture);
            }
        }
        
        public static string XTL5000_588008_000480 {
            get {
                return ResourceManager.GetString("XTL5000_588008_000480", resourceCulture);
            }
        }
        
        public static string XTL5000_ID {
            get {
                return ResourceManager.GetString("XTL5000_ID", resourceCulture);
            }
        }
        
        public static string XTS_XTL_Family_Of {
            get {
                return ResourceManager.GetString("XTS_XTL_Family_Of", resourceCulture);
            }
        }
        
        public static string Yes_Id {
            get {
                return ResourceManager.GetString("Yes_Id", resourceCulture);
            }
        }
        
        public static string You_are_about_to_Continue {
            get {
                return ResourceManager.GetString("You_are_about_to_Continue", resourceCulture);
            }
        }
        
        public static string You_Are_About_To_Disable_All_Read_Write_Protections {
            get {
                return ResourceManager.GetString("You_Are_About_To_Disable_All_Read_Write_Protections", resourceCulture);
            }
        }
        
        public static string You_Are_Trying_Select_An_Invalid_Radio {
            get {
                return ResourceManager.GetString("You_Are_Trying_Select_An_Invalid_Radio", resourceCulture);
            }
        }
        
        public static string You_do_not_have_again {
            get {
                return ResourceManager.GetString("You_do_not_have_again", resourceCulture);
            }
        }
        
        public static string You_do_not_have_Network {
            get {
                return ResourceManager.GetString("You_do_not_have_Network", resourceCulture);
            }
        }
        
        public static string You_must_select_a_range {
            get {
                return ResourceManager.GetString("You_must_select_a_range", resourceCulture);
            }
        }
        
        public static string You_must_select_an_expiration_date {
            get {
                return ResourceManager.GetString("You_must_select_an_expiration_date", resourceCulture);
            }
        }
        
        public static string Your_currently_have_unsaved_continue {
            get {
                return ResourceManager.GetString("Your_currently_have_unsaved_continue", resourceCulture);
            }
        }
        
        public static string Zero0_Id {
            get {
                return ResourceManager.GetString("Zero0_Id", resourceCulture);
            }
        }
        
        public static string Zone_Channel_Assignment {
            get {
                return ResourceManager.GetString("Zone_Channel_Assignment", resourceCulture);
            }
        }
        
        public static string Zone_Colon_Space {
            get {
                return ResourceManager.GetString("Zone_Colon_Space", resourceCulture);
            }
        }
        
        public static string Zone1_ID {
            get {
                return ResourceManager.GetString("Zone1_ID", resourceCulture);
            }
        }
        
        public static string Zone2_ID {
            get {
                return ResourceManager.GetString("Zone2_ID", resourceCulture);
            }
        }
        
        public static string Zone3_ID {
            get {
                return ResourceManager.GetString("Zone3_ID", resourceCulture);
            }
        }
        
        public static string Zone4_ID {
            get {
                return ResourceManager.GetString("Zone4_ID", resourceCulture);
            }
        }
        
        public static string Zone5_ID {
            get {
                return ResourceManager.GetString("Zone5_ID", resourceCulture);
            }
        }
        
        public static string Zone6_ID {
            get {
                return ResourceManager.GetString("Zone6_ID", resourceCulture);
            }
        }
        
        public static string Zones_and_Channels {
            get {
                return ResourceManager.GetString("Zones_and_Channels", resourceCulture);
            }
        }
    }
}

using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.ActivityBuilderLib
{
    /// <summary>
    /// A radio's home-screen set: the home layout with its panels and the activities (screen
    /// states) with their widgets. Selected and Expanded are the tree view's state of a node.
    /// </summary>
    public class ActivitySet
    {
        public HomeLayout HomeLayout { get; set; }
        public Activities Activities { get; set; }
    }

    public class HomeLayout
    {
        public string Name { get; set; }
        public bool Selected { get; set; }
        public bool Expanded { get; set; }
        public List<HLPanel> LstHLPanel { get; set; }
    }

    /// <summary>
    /// One page of the home layout.
    /// </summary>
    public class HLPanel
    {
        public string Name { get; set; }
        public string height { get; set; }
        public string pagenum { get; set; }
        public List<WidgetBase> Widgets { get; set; }
    }

    public class Activities
    {
        public string Name { get; set; }
        public bool Selected { get; set; }
        public bool Expanded { get; set; }
        /// <summary>
        /// The state_id of the activity the radio starts in.
        /// </summary>
        public string Initial { get; set; }
        public List<Activity> LstActivity { get; set; }
    }

    /// <summary>
    /// One screen state: its screen flags, its widgets, the event that enters it and its
    /// transitions to the other states.
    /// </summary>
    public class Activity
    {
        public string Name { get; set; }
        public string state_id { get; set; }
        public string screen_focused { get; set; }
        public string screen_locked { get; set; }
        public string screen_show { get; set; }
        public string screen_priority { get; set; }
        public string _Event { get; set; }
        public string Target { get; set; }
        public List<WidgetBase> Widgets { get; set; }
        public List<Transition> Transitions { get; set; }
    }

    public class Transition
    {
        public string _Event { get; set; }
        public string Target { get; set; }
    }

    /// <summary>
    /// The screen flags an activity type starts with.
    /// </summary>
    public class ActivityPanelSetting
    {
        public string Screen_focused { get; set; }
        public string Screen_locked { get; set; }
        public string Screen_show { get; set; }
    }
}

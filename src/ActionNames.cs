namespace TBMNT
{
    /// <summary>
    /// Names of the actions an actor is put in when it is hit, with Global's values.
    /// </summary>
    public class ActionNames
    {
        public const int action_taking_punch = Global.ACTION_GETTING_PUNCHED;
        public const int action_taking_kick = Global.ACTION_GETTING_KICKED;
        public const int action_down_normal = Global.ACTION_FALLING;
    }
}

using UnityEngine;

namespace Assets.Resources.Scripts
{
    /*
     * Since static members can be accessed from anywhere, it is consumed from the memory and costs
     * We should only use it when we need to
     */
    class PrefStrings
    {
        // If we use static member, it is only one time into the memory, this "string" will transfer to anywhere.
        public static string PLAYER_HIGH_SCORE = "SGHSCR";
    }
}

/*
 * Holds string constants for the rest of the game: a share message plus short key names, most of
 * them numbered counters for each clothing item. The class derives from MonoBehaviour but has no
 * methods, and const members are read through the class name, so no instance is needed.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {
    public const string IS_FIRST_TIME = "isFirstTime";
    /// <summary>
    /// The embedded \n splits the text into a message line and a link line wherever it is shown.
    /// </summary>
    public const string FACEBOOK_TEXT = "Look there is a new candy shop in town. Download Kids Candy Shop, and have fun eating yummy candies and desserts\nhttps://play.google.com/store/apps/details?id=com.brivabex.my.baby.fish";
    public const string BOY_LOCKED = "BOY_LOCKED";
    public const string REMOVEADS_LOCKED = "REMOVEADS_LOCKED";
    /// <summary>
    /// MainMenu reads and writes this same string as the mute flag, but it passes the literal
    /// "IS_MUTE" rather than this constant, so changing this value alone would not change
    /// MainMenu's key.
    /// </summary>
    public const string IS_MUTE = "IS_MUTE";
    public const string UNLOCK_ALL = "UNLOCK_ALL";
    public const string UNLOCK_GLASSES = "UNLOCK_GLASSES";
    public const string UNLOCK_CANDY = "UNLOCK_CANDY";
    public const string UNLOCK_FINS = "UNLOCK_FINS";
    public const string UNLOCK_TAILS = "UNLOCK_TAILS";
    public const string UNLOCK_LIPS = "UNLOCK_LIPS";
    /// <summary>
    /// The constant's name and its value differ, so the stored key is "coinsEarned", not
    /// "TotalCoins".
    /// </summary>
    public const string TotalCoins = "coinsEarned";
    /// <summary>
    /// Each numbered series is the lowercase item name plus its index: eight shoes, three each of
    /// ties, caps and belts, and six uniforms.
    /// </summary>
    public const string Shoe1Counter = "shoe1";
    public const string Shoe2Counter = "shoe2";
    public const string Shoe3Counter = "shoe3";
    public const string Shoe4Counter = "shoe4";
    public const string Shoe5Counter = "shoe5";
    public const string Shoe6Counter = "shoe6";
    public const string Shoe7Counter = "shoe7";
    public const string Shoe8Counter = "shoe8";

    public const string Tie1Counter = "tie1";
    public const string Tie2Counter = "tie2";
    public const string Tie3Counter = "tie3";
    public const string Cap1Counter = "cap1";
    public const string Cap2Counter = "cap2";
    public const string Cap3Counter = "cap3";
    public const string Belt1Counter = "belt1";
    public const string Belt2Counter = "belt2";
    public const string Belt3Counter = "belt3";
    public const string Uniform1Counter = "uniform1";
    public const string Uniform2Counter = "uniform2";
    public const string Uniform3Counter = "uniform3";
    public const string Uniform4Counter = "uniform4";
    public const string Uniform5Counter = "uniform5";
    public const string Uniform6Counter = "uniform6";

    
   

}

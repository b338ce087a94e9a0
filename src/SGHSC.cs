using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using System;
using Assets.Resources.Scripts;

/*
 * SGHSC is a class where high score is checked every time and data storage is performed and the best 10 data are visualized and printed on the screen.
 * Visualization to the screen is done during the run of Start.
 * Sorting is done when a new high score is entered.
 * Data is stored when the game is closed.
 */
public class SGHSC : MonoBehaviour
{
    // Panel text UI 
    public Text printedScores;

    // Scores calculated in userInterface_class
    public UserInterface score;

    /*
     * We use array, because we must manually find one digit numbers into the data saved in the storage.
     * This is a mechanism of string to number.
     */
    int[] HSCAll = new int[10];

    // We are going to concadinate empty string with indexed array at update method
    private string forUpdatingSC = string.Empty;

    /// <summary>
    /// The stored string is ten integers, each followed by a space, as SaveData writes it. Split('
    /// ') gives an eleventh empty field. Convert.ToInt32 throws on it after all ten scores are set,
    /// and the catch below absorbs that.
    /// </summary>
    void Start()
    {
        /*
         * In some situations there is some index failure.
         * For that, we use try&catch
         * Architecture of data 
         * " 13333 03333 05555 75555 77555 "
         * it occurs at the first time when the application started 
         * 
         * In the finish of the run update methods allows us to see the scoreboard
         */
        try
        {
            // Define string and take data from storage instruction line
            string scstring = PlayerPrefs.GetString(PrefStrings.PLAYER_HIGH_SCORE);

            // Only parse when there is stored data
            if (scstring != string.Empty)
            {
                // Seperate digit
                string[] scores = scstring.Split(' ');
                // With more than ten fields, HSCAll[10] throws IndexOutOfRange. The first ten
                // values are kept and the rest are dropped.
                int count = 0;

                /* 
                 * HSCAll this array holds the first 10 scors which  previously seperated by space character 
                 * Number in the loop is shows the number of the space character, first field char is 1 space char is 2...
                 */
                foreach (string item in scores)
                {
                    HSCAll[count++] = Convert.ToInt32(item);

                }
            }


        }

        // Ignores the index explosion that we mentioned abo
        catch (Exception)
        {


        }

        // This runs even with nothing stored, so a first launch shows ten lines of 00000.
        UpdatePanel();

    }
    //HSUpdate is used to update 10 purest data during the game.
    public void HSUpdate()
    {
        // Define variable anywhere higher than highScoreSend in UI class
        for (int i = 0; i < 10; i++)
        {
            // Check if new high score is grater than any scores in 10 scores
            if (score.highScoreSend > HSCAll[i])
            {
                // Shift the lower scores one place down to make room for the new score
                for (int j = 9; j > i; j--)
                {
                    // The list stays in descending order. A new score goes above the first
                    // strictly lower entry, and the last entry falls off. Example: [900, 500, 0,
                    // ...] with 600 becomes [900, 600, 500, 0, ...].
                    HSCAll[j] = HSCAll[j - 1];
                }
                HSCAll[i] = score.highScoreSend;
                // The break inserts the score once. A score equal to an existing entry lands below
                // it, and a score of 0 never enters.
                break;
            }
        }
    }

    // The panel is initialized and updated with each new value to create the list.
    public void UpdatePanel()
    {
        // Prevents adding a new line over and over again.
        printedScores.text = string.Empty;

        /*
         * There are 10 values that are kept from field because our array size is 10
         * Concatinate array with UI text 
         * printedScores.text = printedScores.text +( i + 1) + ") " + HSCAll[i] + "\n\n"; <= Normaly
         * but .ToString() method in purpose
         */
        for (int i = 0; i < 10; i++)
        {
            // "00000" pads to five digits, for example "1) 00042". Larger scores print in full.
            printedScores.text = printedScores.text + (i + 1) + ") " + HSCAll[i].ToString("00000") + "\n\n";

        }
    }

    // The function that allows us to update our data in storage during the game.
    public void SaveData()
    {
        // I resetted string because UpdatePanel() method and shadows some indexs
        forUpdatingSC = string.Empty;
        // Concat string and save into storage
        for (int i = 0; i < 10; i++)
        {
            // Every entry gets a trailing space, including the last, which is why Start meets an
            // empty final field.
            forUpdatingSC = forUpdatingSC + HSCAll[i] + " ";
        }

        //And updated.
        PlayerPrefs.SetString(PrefStrings.PLAYER_HIGH_SCORE, forUpdatingSC);


    }

    // All scores are reset and nothing is saved 
    public void ResetScores()
    {
        // This clears only the array. The caller must SaveData and UpdatePanel for the reset to be
        // stored and shown.
        for (int i = 0; i < 10; i++)
        {
            HSCAll[i] = 0;
        }
    }


}

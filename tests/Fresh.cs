using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts the game anew: the singletons and static events outlive a scene.
public abstract class Fresh
{
    //a whole game: X wins tile 8, O tile 3, X tiles 0 and 4 and with them the game
    protected const string Game = "4 5,5 5,5 2,2 8,8 5,5 8,8 3,3 4,4 3,3 8,8 6,6 7,7 3,3 0,0 6,6 0,0 0,0 8,8 4,4 0,0 3,2 3,4 4";
    /// <summary>
    /// Game as the moves list prints it in the default notation
    /// </summary>
    protected const string GameMoves = "1. c:re re 2. tr br 3. re br 4. le c 5. le br 6. bl be 7. le tl+ 8. bl tl 9. tl br 10. c+ tl 11. le+ tr:le 12. c:c#";

    /// <summary>
    /// a new data folder per test, so no test reads another's saved settings
    /// </summary>
    protected Fresh()
    {
        Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "uttt-tests", Guid.NewGuid().ToString());
    }

    //a start of the program: nothing left of the last one but its saved files
    protected static void Reset()
    {
        // every static field of the game's assembly that is neither readonly nor const is set to
        // null or its default, clearing singletons and static events
        foreach (Type type in typeof(GameManager).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsInitOnly && !field.IsLiteral)
                {
                    field.SetValue(null, null);
                }
            }
        }
    }

    /// <summary>
    /// commands split on commas; each must return null, and a refused move returns null too
    /// </summary>
    protected static void Play(Host host, string moves)
    {
        foreach (string move in moves.Split(','))
        {
            Assert.Null(host.Command(move));
        }
    }
}

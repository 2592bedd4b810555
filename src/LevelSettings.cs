/*
 * Sets up each game level before play. A level method first gives TrainFactory the train
 * descriptors the level offers: a wagon range, a year range, a cost and sometimes a wagon type. It
 * then stores a correction value for each pair of depot colors in The.Game.TrainCostCorrection,
 * and two levels also turn on night mode. Every correction goes through Delta, which writes the
 * value under both orders of the pair, so the nested map stays symmetric. Night mode is a static
 * flag that only the constructor clears, so the instance must be built before the level method
 * runs. Nothing here removes correction entries, and a later write for the same pair overwrites
 * the earlier one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each public level method sets up one level and calls no other level method. The methods share
/// only the static night flag and the game's correction map. In every level that calls Delta, each
/// unordered pair of the colors it names gets exactly one call.
/// </summary>
public class LevelSettings
{
    /// <summary>
    /// The flag is static, so it outlives the instance and can be read through isNight without one.
    /// NightEnvironment is the only thing that sets it to true. Only the constructor sets it back
    /// to false.
    /// </summary>
    private static bool _isNight = false;

    /// <summary>
    /// A read-only view of _isNight: code outside the class can read night mode but has no way to
    /// change it.
    /// </summary>
    public static bool isNight { get { return _isNight; } }

    /// <summary>
    /// Because the flag is static, building an instance resets night mode for every reader of
    /// isNight. A level method that turns night on must run after this constructor, or the reset
    /// would undo it.
    /// </summary>
    public LevelSettings()
    {
        // Without this reset, night mode turned on by level_3_2 or level_4_5 would carry over into
        // whichever level is set up next.
        _isNight = false;
    }
    /// <summary>
    /// The smallest level: three depot colors make three pairs, and each pair gets one Delta call.
    /// </summary>
    public void level_1_1()
    {
        // With a single descriptor, this level offers one train: minVagons 1, maxVagons 2, cost 1000,
        // from 1830. Its maxDate of 9999 is the highest upper year used in this class.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 2, minDate: 1830, maxDate: 9999, cost: 1000),
            }
        );

        // Delta(Red, Yellow, 0.92f) stores 0.92 under both TrainCostCorrection[Red][Yellow] and
        // [Yellow][Red]. The order of the two colors in these calls therefore does not change what
        // is stored.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 0.92f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 1.08f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 1.38f);
    }

    /// <summary>
    /// Four colors (Teal, Blue, Red, Yellow) make six pairs, and the six Delta calls cover each
    /// pair once.
    /// </summary>
    public void level_1_2()
    {
        // There are two descriptors with overlapping years. The 1–2 wagon train at 1000 runs
        // 1830–1850 and the 1–3 wagon train at 1500 runs 1837–1880, so both are listed for 1837
        // through 1850. Neither range reaches 9999, and the last maxDate is 1880.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 1
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 2, minDate: 1830, maxDate: 1850, cost: 1000),
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1837, maxDate: 1880, cost: 1500),
            }
        );

        // The first color changes between calls here (Teal, Red, Yellow). Since Delta writes both
        // directions, Delta(Yellow, Red, 0.94f) below fills the same two entries that Delta(Red,
        // Yellow, 0.94f) would.
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 1.09f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 1.12f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 1.03f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 0.94f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Red, 1.62f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 1.4f);
    }

    /// <summary>
    /// Five colors make ten pairs, with one Delta call each.
    /// </summary>
    public void level_1_3()
    {
        // There are three descriptors, and only the 2–4 wagon train at 2250, from 1847, reaches
        // 9999. The year ranges 1825–1855, 1837–1880 and 1847–9999 all include the years 1847 to
        // 1855, so all three trains are listed then.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 1
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 2, minDate: 1825, maxDate: 1855, cost: 1000),
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1837, maxDate: 1880, cost: 1500),
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1847, maxDate: 9999, cost: 2250),
            }
        );

        // Navy–Orange at 0.40 is the smallest value in this level, and Orange–Red at 1.44 is the
        // largest.
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.40f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Navy, 0.94f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Violet, 1.41f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Red, 1.18f);
        // #2
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Yellow, 0.76f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Violet, 1.24f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Red, 1.44f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Violet, 0.58f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 1.01f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.87f);
    }

    /// <summary>
    /// Six colors make fifteen pairs. Each '#' block starts with the next color and pairs it only
    /// with the colors after it: 5 + 4 + 3 + 2 + 1 = 15 calls, with no pair repeated.
    /// </summary>
    public void level_1_4()
    {
        // There is no 1–2 wagon train here, so the cheapest is the 1–3 wagon train at 1500, listed
        // 1837–1875. The 3–5 wagon train at 3350 starts in 1872, so the two share the years 1872
        // to 1875.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1837, maxDate: 1875, cost: 1500),
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1847, maxDate: 1920, cost: 2250),
                // step 4
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1872, maxDate: 9999, cost: 3350),
            }
        );

        // Teal comes first in this level's order, so the first block pairs Teal with the other
        // five colors: Navy, Yellow, Orange, Red and Violet.
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 0.34f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 0.76f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 1.13f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Red, 1.53f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 1.07f);
        // #2
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 0.49f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.87f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Red, 1.42f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Violet, 1.22f);
        // #3
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 0.79f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 1.29f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Violet, 1.61f);
        // #4
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Red, 0.63f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Violet, 0.96f);
        // #5
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.88f);
    }

    /// <summary>
    /// Six colors (Navy, Teal, Orange, Violet, Red, Yellow) make fifteen pairs, in blocks that
    /// shrink from five calls to one.
    /// </summary>
    public void level_1_5()
    {
        // The wagon ranges and costs are the same as level_1_4, but the years differ. The 1–3
        // wagon range runs to 1890 and the 3–5 wagon range starts in 1885. So the ranges
        // 1837–1890, 1847–1920 and 1885–9999 all include the years 1885 to 1890.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1837, maxDate: 1890, cost: 1500),
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1847, maxDate: 1920, cost: 2250),
                // step 4
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1885, maxDate: 9999, cost: 3350),
            }
        );

        // Navy leads this level's order, so this block pairs Navy with each of the other five
        // colors.
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Teal, 0.54f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.78f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Violet, 1.39f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Red, 1.14f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 1.03f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 0.58f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 1.25f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Red, 1.25f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 1.20f);
        // #3
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Violet, 1.76f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Red, 1.49f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Yellow, 1.44f);
        // #4
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Red, 0.34f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 0.70f);
        // #5
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 0.43f);
    }

    /// <summary>
    /// Six colors (Teal, Orange, Violet, Yellow, Navy, Red) make fifteen pairs, and each gets one
    /// call.
    /// </summary>
    public void level_1_6()
    {
        // There are four descriptors, and step 1 and step 2 both start in 1830. Two ranges end at
        // 9999: the 2–4 wagon train from 1850 and the 3–5 wagon train from 1870. From 1870 on both
        // stay listed, while the 1–2 range ends in 1850 and the 1–3 range ends in 1870.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 1
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 2, minDate: 1830, maxDate: 1850, cost: 1000),
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1830, maxDate: 1870, cost: 1500),
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1850, maxDate: 9999, cost: 2250),
                // step 4
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1870, maxDate: 9999, cost: 3350),
            }
        );

        // A few values are reused in this level: 0.52 and 1.25 appear four times each, and 0.87,
        // 0.99 and 1.79 twice each. Each call still writes only its own pair, in both directions.
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 0.52f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.99f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 1.79f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 1.25f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Red, 0.87f);
        // #2
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Violet, 0.52f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Yellow, 1.25f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Navy, 1.71f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Red, 1.25f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 0.87f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 1.25f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Red, 1.79f);
        // #4
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Navy, 0.52f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 0.99f);
        // #5
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Red, 0.52f);
    }

    /// <summary>
    /// Five colors (Teal, Yellow, Navy, Red, Grey) make ten pairs. This is the first level in the
    /// class that uses Grey.
    /// </summary>
    public void level_2_1()
    {
        // The ranges 1825–1857, 1837–1880 and 1855–9999 all include the years 1855 to 1857, so all
        // three trains are listed then. After 1880 only the 2–4 wagon train at 2250 remains.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                 // step 1
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 2, minDate: 1825, maxDate: 1857, cost: 1000),
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1837, maxDate: 1880, cost: 1500),
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1855, maxDate: 9999, cost: 2250),
            }
        );

        // Teal leads, so this block pairs Teal with Yellow, Navy, Red and Grey. The later blocks
        // have three, two and one calls.
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 0.86f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 1.35f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Red, 1.28f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 0.85f);
        // #2
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Navy, 1.45f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 1.38f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 1.16f);
        // #3
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Red, 1.03f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 0.96f);
        // #4
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 0.64f);
    }

    /// <summary>
    /// Five colors (Navy, Yellow, Red, Orange, Grey) make ten pairs. Each of the last three pairs
    /// has its own '#' block.
    /// </summary>
    public void level_2_2()
    {
        // The wagon ranges and costs match level_1_5. Here the 1–3 wagon range lasts to 1912 and
        // the 3–5 wagon range starts in 1910. The ranges 1837–1912, 1855–1920 and 1910–9999 all
        // include only the years 1910 to 1912.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1837, maxDate: 1912, cost: 1500),
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1855, maxDate: 1920, cost: 2250),
                // step 4
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1910, maxDate: 9999, cost: 3350),
            }
        );

        // Orange–Grey at 0.6 is the smallest value here, and Navy–Red at 1.61 is the largest.
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 1.2f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Red, 1.61f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 1.34f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.04f);
        // #2
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 1.16f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.48f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 1.59f);
        // #3
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 0.88f);
        // #4
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 0.99f);
        // #5
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Grey, 0.6f);
    }

    /// <summary>
    /// Six colors (Yellow, Violet, Navy, Teal, Red, Orange) make fifteen pairs.
    /// </summary>
    public void level_2_3()
    {
        // There are four descriptors, ending with a 4–6 wagon train at 5000 from 1920. The 1–3
        // wagon range ends in 1915, the year the 3–5 wagon range starts. The 2–4 wagon range ends
        // in 1920, the year the 4–6 range starts. So no single year lists all four.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1837, maxDate: 1915, cost: 1500),
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1855, maxDate: 1920, cost: 2250),
                // step 4
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1915, maxDate: 1950, cost: 3350),
                // step 5
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1920, maxDate: 9999, cost: 5000),
            }
        );

        // Yellow–Red and Yellow–Orange both get 1.23 as separate entries. Navy–Teal at 2.04 is the
        // largest value in this level, and Red–Orange at 0.46 is the smallest after Yellow–Violet
        // at 0.43.
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Violet, 0.43f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Navy, 0.81f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Teal, 1.69f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 1.23f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.23f);
        // #2
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.59f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Teal, 1.71f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Red, 1.26f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 1.31f);
        // #3
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Teal, 2.04f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Red, 1.71f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 1.71f);
        // #4
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Red, 0.56f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 0.91f);
        // #5
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 0.46f);
    }

    public void level_2_4()
    {
        // Only the two top tiers appear here. The 5-wagon train at 3350 runs until 1957 and the
        // 6-wagon train at 5000 starts in 1947, so they overlap in 1947–1957.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1915, maxDate: 1957, cost: 3350),
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1947, maxDate: 9999, cost: 5000),
            }
        );

        // Six colors make fifteen pairs. The color set is level_2_3's with Grey in place of
        // Violet.
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Navy, 1.22f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.11f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Teal, 1.64f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.96f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 0.68f);
        // #2
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 1.14f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Teal, 1.68f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.53f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Red, 1.20f);
        // #3
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Teal, 0.72f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Grey, 1.37f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Red, 1.03f);
        // #4
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 1.96f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Red, 1.57f);
        // #5
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Red, 0.38f);
    }

    /// <summary>
    /// Seven colors (Violet, Red, Yellow, Teal, Navy, Orange, Grey) make 21 pairs: 6 + 5 + 4 + 3 +
    /// 2 + 1.
    /// </summary>
    public void level_2_5()
    {
        // This level adds a 5–7 wagon train at 7500 from 1967. The 4–6 wagon range is also open to
        // 9999, so both stay listed from 1967 on. The 3–5 wagon range has already ended in 1965,
        // two years earlier.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1915, maxDate: 1965, cost: 3350),
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1947, maxDate: 9999, cost: 5000),
                // step 5
                new TrainFactory.Descriptor(minVagons: 5, maxVagons: 7, minDate: 1967, maxDate: 9999, cost: 7500),
            }
        );

        // Violet leads the order, so this block pairs Violet with all six other colors.
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Red, 0.70f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.14f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Teal, 1.88f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 1.73f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 0.80f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.29f);
        // #2
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 0.61f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 1.35f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 1.41f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.04f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.53f);
        // #3
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Teal, 1.29f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Navy, 1.41f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.48f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 1.91f);
        // #4
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 0.49f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 1.29f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 1.01f);
        // #5
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 1.01f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 0.74f);
        // Orange–Grey, the final pair, has no '#' block of its own. The block markers have no
        // effect on what is stored.
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Grey, 0.58f);
    }

    /// <summary>
    /// Seven colors (Yellow, Red, Navy, Orange, Teal, Violet, Grey) make 21 pairs, each set once.
    /// </summary>
    public void level_2_6()
    {
        // There are four descriptors, from 2–4 wagons at 2250 up to 5–7 wagons at 7500. The 2–4
        // wagon range ends in 1930, the year the 4–6 range starts. The 3–5 range ends in 1950, the
        // year the 5–7 range starts. Both of the two newest ranges reach 9999.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 2
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1855, maxDate: 1930, cost: 2250),
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1900, maxDate: 1950, cost: 3350),
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1930, maxDate: 9999, cost: 5000),
                // step 5
                new TrainFactory.Descriptor(minVagons: 5, maxVagons: 7, minDate: 1950, maxDate: 9999, cost: 7500),
            }
        );

        // Red–Navy and Violet–Grey share the smallest value here, 0.29, and Navy–Grey at 1.63 is
        // the largest.
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 0.49f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Navy,0.74f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 0.89f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Teal,  1.62f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Violet, 1.52f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 1.55f);
        // #2
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 0.29f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 0.76f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 1.38f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 1.39f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.45f);
        // #3
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 1.01f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Teal, 1.19f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Violet, 1.58f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.63f);
        // #4
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Teal, 0.97f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Violet, 0.79f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Grey, 0.91f);
        // #5
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.44f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 0.69f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 0.29f);
    }

    /// <summary>
    /// Five colors (Red, Navy, Violet, Teal, Yellow) make ten pairs.
    /// </summary>
    public void level_3_1()
    {
        // Both trains start in 1890. The 1–2 wagon train at 1000 ends in 1905, and after that only
        // the 1–3 wagon train at 1500 remains, open to 9999.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 1
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 2, minDate: 1890, maxDate: 1905, cost: 1000),
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1890, maxDate: 9999, cost: 1500),
            }
        );

        // The block started here leads to Navy–Yellow at 2.23, the largest correction passed
        // anywhere in this class. Red–Navy at 0.62 is this level's smallest.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 0.62f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.98f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 1.27f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.37f);
        // #2
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Violet, 0.93f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Teal, 1.53f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 2.23f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Teal, 0.80f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.38f);
        // #4
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 0.82f);
    }

    /// <summary>
    /// Five colors (Red, Yellow, Blue, Teal, Violet) make ten pairs. This is one of the two levels
    /// that turn on night mode.
    /// </summary>
    public void level_3_2()
    {
        // There are two descriptors without step markers: 1–3 wagons at 1500 for 1890–1935, and
        // 2–4 wagons at 2250 from 1925 to 9999. Both are listed from 1925 through 1935.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1890, maxDate: 1935, cost: 1500),
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1925, maxDate: 9999, cost: 2250),
            }
        );

        // Red leads, so this block pairs Red with Yellow, Blue, Teal and Violet. Yellow–Blue at
        // 0.43 below is this level's smallest value.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 0.65f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 0.84f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 1.61f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 1.20f);
        // #2
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 0.43f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Teal, 1.41f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Violet, 1.63f);
        // #3
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Teal, 1.20f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Violet, 1.45f);
        // #4
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.76f);

        // This runs after the corrections are stored. It only sets the static flag, so its place
        // in the method does not affect them. The flag stays true until a new LevelSettings is
        // built.
        NightEnvironment();
    }

    /// <summary>
    /// Seven colors (Yellow, Red, Orange, Violet, Teal, Blue, Grey) make 21 pairs.
    /// </summary>
    public void level_3_3()
    {
        // There are two descriptors: 2–4 wagons at 2250 for 1925–1950, and 3–5 wagons at 3350 from
        // 1945 on. Both are listed in 1945–1950.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 2
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1925, maxDate: 1950, cost: 2250),
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1945, maxDate: 9999, cost: 3350),
            }
        );

        // Blue–Grey at 0.32 is the smallest value here, and Red–Teal at 1.83 is the largest.
        // Yellow–Red and Orange–Violet share 0.52.
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 0.52f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.12f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Violet, 1.48f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Teal, 1.60f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 1.13f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.87f);
        // #2
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.15f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 1.60f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 1.83f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 1.36f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.09f);
        // #3
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Violet, 0.52f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Teal, 0.95f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Blue, 1.11f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Grey, 1.20f);
        // #4
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Teal, 0.88f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 1.24f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.27f);
        // #5
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 0.69f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 0.79f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 0.32f);
    }

    /// <summary>
    /// Seven colors (Red, Violet, Orange, Yellow, Blue, Grey, Teal) make 21 pairs.
    /// </summary>
    public void level_3_4()
    {
        // The 2–4 range ends in 1960 and the 3–5 range starts in 1958, so they overlap for
        // 1958–1960. The 4–6 range starts in 1962 and overlaps the 3–5 range until 1980, after
        // which it is the only one left.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 2
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1925, maxDate: 1960, cost: 2250),
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1958, maxDate: 1980, cost: 3350),
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1962, maxDate: 9999, cost: 5000),
            }
        );

        // Orange–Yellow at 0.36 is the smallest value here, and Violet–Blue at 1.82 is the
        // largest.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.84f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.20f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.30f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 1.44f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.28f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 0.87f);
        // #2
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 0.92f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.09f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 1.82f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.68f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Teal, 1.33f);
        // #3
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Yellow, 0.36f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Blue, 1.54f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Grey, 1.40f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Teal, 0.91f);
        // #4
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 1.36f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 1.21f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Teal, 0.78f);
        // #5
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 0.51f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Teal, 0.62f);
        // #6
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Teal, 0.46f);
    }

    /// <summary>
    /// This is the first level in the class with eight colors, so it needs 28 calls: 7 + 6 + 5 + 4
    /// + 3 + 2 + 1.
    /// </summary>
    public void level_3_5()
    {
        // There are two descriptors: 3–5 wagons at 3350 for 1945–1980, and 4–6 wagons at 5000 from
        // 1967. Both are listed in 1967–1980.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                 // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1945, maxDate: 1980, cost: 3350),
                 // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1967, maxDate: 9999, cost: 5000),
            }
        );

        // Each block starts with the next color in the order Teal, Blue, Red, Violet, Navy, Grey,
        // Orange, Yellow, and pairs it only with the colors after it.
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 1.37f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Red, 0.62f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 1.52f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 1.36f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 1.00f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 1.27f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 0.38f);
        // #2
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Red, 0.49f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Violet, 1.44f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Navy, 1.26f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 1.28f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 1.42f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Yellow, 0.53f);
        // #3
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 1.01f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 0.85f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 0.87f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.47f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.03f);
        // #4
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.31f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 0.85f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 1.45f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.34f);
        // #5
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 0.69f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 1.29f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 1.20f);
        // #6
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 0.77f);
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Yellow, 0.61f);
        // #7
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Yellow, 0.88f);
    }

    /// <summary>
    /// Eight colors make 28 pairs. This is the same color set as level_3_5, in a different order.
    /// </summary>
    public void level_3_6()
    {
        // There are five descriptors, from 1–2 wagons at 1000 up to 4–6 wagons at 5000. Only the
        // last one reaches 9999. The 4–6 range (1965–9999) and the 3–5 range (1945–1980) overlap
        // for 1965–1980.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 1
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 2, minDate: 1880, maxDate: 1905, cost: 1000),
                // step 2
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 3, minDate: 1885, maxDate: 1920, cost: 1500),
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1818, maxDate: 1950, cost: 2250),
                // step 4
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1945, maxDate: 1980, cost: 3350),
                // step 5
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1965, maxDate: 9999, cost: 5000),
            }
        );

        // The order here is Red, Teal, Violet, Navy, Yellow, Blue, Grey, Orange. level_4_3,
        // level_4_4, level_4_5 and level_5_2 through level_5_6 also use this order.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 0.39f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.72f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 1.17f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.75f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 1.48f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.25f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 0.65f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.39f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 0.84f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 1.44f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 1.64f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 1.41f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 0.81f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.68f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.25f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 1.48f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.48f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 1.75f);
        // #4
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 0.65f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Blue, 0.91f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.31f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 1.57f);
        // #5
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 0.39f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.79f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.21f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 0.45f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 0.81f);
        // #7
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 0.65f);
    }

    /// <summary>
    /// Neither descriptor in this level reaches 9999, and the latest maxDate is 1950.
    /// </summary>
    public void level_4_1()
    {
        // Both trains have minVagons 2 and start in 1885. They differ in wagons and cost (3 wagons
        // at 1500, 4 at 2250), and the 3-wagon range ends in 1935.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 3, minDate: 1885, maxDate: 1935, cost: 1500),
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1885, maxDate: 1950, cost: 2250),
            }
        );

        // Six colors make fifteen pairs. Navy–Violet at 0.49 is the smallest value and Navy–Red at
        // 1.70 the largest.
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Navy, 1.36f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.24f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Teal, 1.07f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Violet, 1.63f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Red, 1.17f);
        // #2
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.56f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Teal, 1.60f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Violet, 0.49f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Red, 1.70f);
        // #3
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Teal, 1.50f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Violet, 0.56f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Red, 1.60f);
        // #4
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 1.46f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Red, 0.63f);
        // #5
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Red, 1.56f);
    }

    /// <summary>
    /// Seven colors (Red, Violet, Orange, Yellow, Navy, Grey, Teal) make 21 pairs. As in level_4_1,
    /// no descriptor reaches 9999.
    /// </summary>
    public void level_4_2()
    {
        // The wagon counts and costs match level_4_1. Here the 2–3 wagon range, 1925–1935, lies
        // inside the 2–4 wagon range, so every year that lists the 2–3 train also lists the 2–4
        // train.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 3
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 3, minDate: 1925, maxDate: 1935, cost: 1500),
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1825, maxDate: 1950, cost: 2250),
            }
        );

        // Red–Navy at 0.29 is the smallest value here, and Red–Yellow at 1.71 is the largest.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 1.08f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.03f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.71f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 0.29f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.20f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 0.62f);
        // #2
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 0.58f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.26f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 1.05f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.58f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Teal, 1.00f);
        // #3
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Yellow, 0.74f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Navy, 1.00f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Grey, 1.12f);
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Teal, 0.95f);
        // #4
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Navy, 1.05f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.86f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Teal, 1.05f);
        // #5
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.17f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Teal, 0.58f);
        // #6
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Teal, 0.65f);
    }

    public void level_4_3()
    {
        // The two 6-wagon descriptors share minVagons, maxVagons and cost, and differ only in type.
        // The one with VagonType.PassengerJap4 starts in 1955. The one with no type argument gets
        // the constructor's default and starts in 1957.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1945, maxDate: 1960, cost: 3350),
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1955, maxDate: 9999, cost: 5000, type: VagonType.PassengerJap4),
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1957, maxDate: 9999, cost: 5000),
            }
        );

        // Eight colors make 28 pairs, in the same order as level_3_6. Further down, Blue–Grey gets
        // 0.09, the smallest correction passed anywhere in this class.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 0.75f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.48f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 0.36f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.17f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 1.19f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.23f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.19f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.97f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 0.88f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 0.89f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 0.91f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 0.95f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 0.91f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.52f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.47f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 1.60f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.60f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 1.45f);
        // #4
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 1.35f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Blue, 1.36f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.40f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 1.36f);
        // #5
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 0.81f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.85f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 0.81f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 0.09f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 0.45f);
        // #7
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 0.49f);
    }

    /// <summary>
    /// Eight colors make 28 pairs, with the same order and colors as level_4_3.
    /// </summary>
    public void level_4_4()
    {
        // These are the same three descriptors as level_4_3, except that the 3–5 range ends in
        // 1978 and the default-type 4–6 train starts in 1970. So from 1955 to 1969 the only 4–6
        // wagon train listed is the PassengerJap4 one.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1945, maxDate: 1978, cost: 3350),
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1955, maxDate: 9999, cost: 5000, type: VagonType.PassengerJap4),
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1970, maxDate: 9999, cost: 5000),
            }
        );

        // Blue–Grey at 0.13 is again the smallest value in the level, and Red–Grey at 1.87 is the
        // largest.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 0.67f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.62f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 0.40f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.20f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 1.81f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.87f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.24f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.83f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 0.61f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 0.58f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 1.19f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 1.24f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 1.46f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.27f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.34f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 1.19f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.19f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 1.21f);
        // #4
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 1.14f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Blue, 1.41f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.47f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.89f);
        // #5
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 0.72f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.78f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 0.99f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 0.13f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 0.83f);
        // #7
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 0.89f);
    }

    public void level_4_5()
    {
        // This level has the latest earliest minDate in the class. Both 6-wagon descriptors,
        // PassengerJap4 and the default type, start in 1999 at 5000. The PassengerJap5 train
        // starts in 2010 at 6000.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1999, maxDate: 9999, cost: 5000, type: VagonType.PassengerJap4),
                new TrainFactory.Descriptor(minVagons: 5, maxVagons: 7, minDate: 2010, maxDate: 9999, cost: 6000, type: VagonType.PassengerJap5),
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1999, maxDate: 9999, cost: 5000),
            }
        );

        // Eight colors make 28 pairs. Red–Violet at 0.36 is the smallest value and Teal–Yellow at
        // 1.70 the largest. Violet–Blue, Violet–Grey, Violet–Orange and Navy–Orange all get 0.83.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 1.13f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.36f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 0.66f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.00f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 0.85f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.68f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.28f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 1.10f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 1.40f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 1.70f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 0.58f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 1.03f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 1.21f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.39f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 0.73f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 0.83f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 0.83f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 0.83f);
        // #4
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 0.55f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Blue, 1.13f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.19f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.83f);
        // #5
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 1.46f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.94f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 0.58f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 1.13f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 1.31f);
        // #7
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 0.45f);

        // This is the second of the two levels that turn on night mode. Like level_3_2, it does so
        // after storing its corrections.
        NightEnvironment();
    }

    /// <summary>
    /// This level sets descriptors only. It has no Delta call and no NightEnvironment call, so the
    /// correction map keeps whatever earlier calls left in it, and night mode stays as the
    /// constructor left it.
    /// </summary>
    public void level_4_6()
    {
        // Six descriptors, tied with level_5_6 for the most in any level, cover the years from
        // 1900 on. Two typed trains (PassengerJap4 from 1965 and PassengerJap5 from 2000) sit
        // alongside a default-type 6-wagon train from 1970.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 1
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 3, minDate: 1900, maxDate: 1920, cost: 1500),
                // step 2
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1900, maxDate: 1950, cost: 2250),
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1945, maxDate: 1980, cost: 3350),
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1965, maxDate: 9999, cost: 5000, type: VagonType.PassengerJap4),
                // step 5
                new TrainFactory.Descriptor(minVagons: 5, maxVagons: 7, minDate: 2000, maxDate: 9999, cost: 6000, type: VagonType.PassengerJap5),
                // step 6
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1970, maxDate: 9999, cost: 5000),
            }
        );
    }

    /// <summary>
    /// Six colors (Red, Grey, Teal, Blue, Orange, Yellow) make fifteen pairs.
    /// </summary>
    public void level_5_1()
    {
        // Here the 1–2 wagon train costs 1500, while the earlier levels list it at 1000. The 2–3
        // wagon train costs 2250. The two ranges overlap in 1885–1890. Neither reaches 9999, and
        // the last maxDate is 1930.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 2, minDate: 1850, maxDate: 1890, cost: 1500),
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 3, minDate: 1885, maxDate: 1930, cost: 2250),
            }
        );

        // Blue–Orange and Orange–Yellow share the smallest value, 0.39, and Red–Yellow at 1.44 is
        // the largest.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 0.76f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 1.37f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 0.99f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.05f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.44f);
        // #2
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Teal, 0.76f);
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Blue, 1.28f);
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 1.34f);
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Yellow, 1.18f);
        // #3
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 1.39f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 1.05f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 0.89f);
        // #4
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 0.39f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Yellow, 0.73f);
        // #5
        Delta(Depot.DepotColor.Orange, Depot.DepotColor.Yellow, 0.39f);
    }

    /// <summary>
    /// Eight colors make 28 pairs.
    /// </summary>
    public void level_5_2()
    {
        // There are two descriptors: 1–2 wagons at 1500 for 1850–1903, and 2–4 wagons at 2250 for
        // 1885–1935. They overlap in 1885–1903, and the last maxDate is 1935.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                new TrainFactory.Descriptor(minVagons: 1, maxVagons: 2, minDate: 1850, maxDate: 1903, cost: 1500),
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1885, maxDate: 1935, cost: 2250),
            }
        );

        // The color order matches level_4_3. Red–Teal at 0.47 is the smallest value, and Teal–Navy
        // at 1.62 the largest.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 0.47f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.64f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 1.25f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.10f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 1.25f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 0.79f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.47f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 1.05f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 1.62f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 1.04f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 0.66f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 0.73f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 1.45f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.83f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.12f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 1.31f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.31f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 1.38f);
        // #4
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 0.68f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Blue, 1.09f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.47f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.61f);
        // #5
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 0.51f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.88f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 0.51f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 0.51f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 0.92f);
        // #7
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 1.30f);
    }

    /// <summary>
    /// Eight colors make 28 pairs, in the same order as level_5_2.
    /// </summary>
    public void level_5_3()
    {
        // There are two descriptors: 2–4 wagons at 2250 for 1885–1938, and 3–5 wagons at 3350 for
        // 1912–1985. They overlap in 1912–1938, and neither reaches 9999.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1885, maxDate: 1938, cost: 2250),
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1912, maxDate: 1985, cost: 3350),
            }
        );

        // Several pairs share a value. Red with Yellow, Blue and Grey all get 0.81, and Violet
        // with Yellow, Blue and Grey all get 1.12. Each is still its own entry, written in both
        // directions.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 0.89f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.93f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 1.22f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 0.81f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 0.81f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 0.81f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.14f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.89f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 1.19f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 1.09f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 1.09f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 0.78f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 1.42f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.64f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.12f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 1.12f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.12f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 0.54f);
        // #4
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 1.42f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Blue, 1.18f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 0.83f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.93f);
        // #5
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 1.42f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 1.01f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 0.87f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 1.01f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 0.45f);
        // #7
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 1.34f);
    }

    /// <summary>
    /// Eight colors make 28 pairs.
    /// </summary>
    public void level_5_4()
    {
        // The ranges here end at 1985, 1994 and 3000, not 9999. The 4–5 wagon train at 5000
        // (1953–1994) overlaps the 3–5 range. It also overlaps the 4–6 wagon train at 6000 in
        // 1990–1994.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1912, maxDate: 1985, cost: 3350),
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 5, minDate: 1953, maxDate: 1994, cost: 5000),
                // step 5
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1990, maxDate: 3000, cost: 6000),
            }
        );

        // Red–Grey and Teal–Navy share the smallest value here, 0.31. Violet–Orange and Navy–Blue
        // share the largest, 1.67.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 1.51f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 1.65f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 1.55f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 0.68f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 0.80f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 0.31f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.55f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.80f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 0.31f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 1.53f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 1.65f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 1.51f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 0.66f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.82f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.21f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 0.82f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 0.82f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 1.67f);
        // #4
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 1.55f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Blue, 1.67f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.53f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.68f);
        // #5
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 0.36f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.66f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.55f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 0.84f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 1.07f);
        // #7
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 1.53f);
    }

    /// <summary>
    /// Eight colors make 28 pairs.
    /// </summary>
    public void level_5_5()
    {
        // Both descriptors end at 3000: 4–6 wagons at 6000 from 1968, and the PassengerGerm6 5–7
        // wagon train at 7000 from 1998. Both are listed from 1998 on.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1968, maxDate: 3000, cost: 6000),
                new TrainFactory.Descriptor(minVagons: 5, maxVagons: 7, minDate: 1998, maxDate: 3000, cost: 7000, type: VagonType.PassengerGerm6),
            }
        );

        // Blue–Grey at 0.29 is the smallest value here, and Red–Blue at 1.52 is the largest.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 0.98f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.95f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 0.39f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.38f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 1.52f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 1.35f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 1.20f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.94f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 0.67f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 1.37f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 1.51f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 1.28f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 0.89f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 0.65f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 0.89f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 1.04f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.04f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 0.87f);
        // #4
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 1.07f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Blue, 1.22f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 1.05f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 0.89f);
        // #5
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 0.60f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 0.51f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.13f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 0.29f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 1.28f);
        // #7
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 1.11f);
    }

    public void level_5_6()
    {
        // Six descriptors. The last two both have minVagons 5 and maxDate 9999. One is the default
        // type from 1980, and the other is PassengerGerm6 from 2000.
        TrainFactory.SetCustomDescriptors(
            new TrainFactory.Descriptor[]
            {
                // step 1
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 3, minDate: 1890, maxDate: 1920, cost: 1500),
                // step 2
                new TrainFactory.Descriptor(minVagons: 2, maxVagons: 4, minDate: 1895, maxDate: 1950, cost: 2250),
                // step 3
                new TrainFactory.Descriptor(minVagons: 3, maxVagons: 5, minDate: 1935, maxDate: 1980, cost: 3350),
                // step 4
                new TrainFactory.Descriptor(minVagons: 4, maxVagons: 6, minDate: 1965, maxDate: 1994, cost: 5000),
                // step 5
                new TrainFactory.Descriptor(minVagons: 5, maxVagons: 6, minDate: 1980, maxDate: 9999, cost: 6000),
                new TrainFactory.Descriptor(minVagons: 5, maxVagons: 7, minDate: 2000, maxDate: 9999, cost: 5000, type: VagonType.PassengerGerm6)
            }
        );

        // Eight colors make 28 pairs. Six of them (Red–Teal, Red–Blue, Teal–Orange, Violet–Navy,
        // Navy–Blue and Yellow–Grey) get 1.03, which is used more often here than any other value.
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Teal, 1.03f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Violet, 0.38f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Navy, 0.98f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Yellow, 1.30f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Blue, 1.03f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Grey, 0.76f);
        Delta(Depot.DepotColor.Red, Depot.DepotColor.Orange, 0.70f);
        // #2
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Violet, 0.70f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Navy, 0.64f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Yellow, 0.97f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Blue, 1.30f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Grey, 0.98f);
        Delta(Depot.DepotColor.Teal, Depot.DepotColor.Orange, 1.03f);
        // #3
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Navy, 1.03f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Yellow, 1.36f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Blue, 1.58f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Grey, 1.58f);
        Delta(Depot.DepotColor.Violet, Depot.DepotColor.Orange, 1.30f);
        // #4
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Yellow, 0.70f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Blue, 1.03f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Grey, 0.38f);
        Delta(Depot.DepotColor.Navy, Depot.DepotColor.Orange, 1.30f);
        // #5
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Blue, 0.38f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Grey, 1.03f);
        Delta(Depot.DepotColor.Yellow, Depot.DepotColor.Orange, 1.58f);
        // #6
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Grey, 0.70f);
        Delta(Depot.DepotColor.Blue, Depot.DepotColor.Orange, 1.24f);
        // #7
        Delta(Depot.DepotColor.Grey, Depot.DepotColor.Orange, 0.97f);
    }

    /// <summary>
    /// This is the only way to set night mode, and it is called from level_3_2 and level_4_5. It
    /// has no parameter, so it can turn night on but never off.
    /// </summary>
    private void NightEnvironment()
    {
        _isNight = true;
    }

    /// <summary>
    /// Every level calls this overload. Passing true makes the four-argument overload also write
    /// the mirrored pair, so callers list each pair only once.
    /// </summary>
    private void Delta(Depot.DepotColor depotA, Depot.DepotColor depotB, float delta)
    {
        Delta(depotA, depotB, delta, true);
    }

    /// <summary>
    /// Writes one direction, and first the reverse direction when recursive is true. Tracing
    /// Delta(Teal, Blue, 1.09f): the inner call Delta(Blue, Teal, 1.09f, false) skips the branch
    /// and stores [Blue][Teal] = 1.09. The outer call then stores [Teal][Blue] = 1.09. Recursion is
    /// only one level deep because the inner call passes false.
    /// </summary>
    private void Delta(Depot.DepotColor depotA, Depot.DepotColor depotB, float delta, bool recursive)
    {
        // When depotA equals depotB, both writes go to the same entry and the same value ends up
        // stored once.
        if (recursive)
        {
            Delta(depotB, depotA, delta, false);
        }

        Dictionary<Depot.DepotColor, float> corrections;
        // The inner dictionary for a color is created the first time that color appears as a key.
        // It is put into the game's map, so later calls with the same first color add to it.
        if (!The.Game.TrainCostCorrection.TryGetValue(depotA, out corrections))
        {
            corrections = new Dictionary<Depot.DepotColor, float>();
            The.Game.TrainCostCorrection[depotA] = corrections;
        }
        // Indexer assignment adds or overwrites without throwing. A second call for the same pair,
        // in this level or a later one on the same game, replaces the value.
        corrections[depotB] = delta;
    }
}

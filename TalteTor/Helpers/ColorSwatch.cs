/*
 * Hands out display colors from a fixed palette stored as ARGB integers and tracks which of them
 * callers have claimed. A single lazily built instance holds the palette, a set of claimed ARGB
 * values and a fixed table of palette positions. Next only reads the claimed set, so a caller must
 * pass the value it gets to Occupy if later calls should avoid it. Next walks the palette in
 * groups of eight. NextHarm maps a running counter through the position table. GetRandom,
 * IsReddish and GetColorIndex look values up by their palette position.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace TalteTor.Helpers
{
    public sealed class ColorSwatch
    {
        // store static instance of Lazy
        private static readonly Lazy<ColorSwatch> lazy = new Lazy<ColorSwatch>(() => new ColorSwatch());
        /// <summary>
        /// Shared by GetRandom; the last-resort pick in Next creates its own Random instead.
        /// </summary>
        private static readonly Lazy<Random> random = new Lazy<Random>(() => new Random());

        // take advantage of static initialization
        public static ColorSwatch Instance => lazy.Value;

        public static Random Random => random.Value;

        /// <summary>
        /// Holds ARGB values as returned by Color.ToArgb, not palette positions; only Occupy adds
        /// to it and nothing here removes entries.
        /// </summary>
        public HashSet<int> Occupied { get; private set; }

        public List<Color> Colors { get; }

        /// <summary>
        /// Has the same ARGB value as palette entry 19, so GetColorIndex finds it and IsReddish
        /// returns false for it.
        /// </summary>
        public Color DefaultColor { get; }

        /// <summary>
        /// Each entry is a palette position read by NextHarm, and values repeat; an entry at or
        /// past the palette end makes NextHarm fall back to a random color.
        /// </summary>
        private readonly int[] HarmColorSequence = new int[]
        {
            3, 10, 16, 26, 43, 73, 92, 110, 100, 130, 140, 7, 18, 103, 42, 37, 73, 93, 112, 127, 70, 40, 56, 17, 109, 2, 38, 14, 60, 79, 31, 9,
            34, 48, 92, 72, 0, 26, 63, 108, 3, 19, 41, 59, 30, 82, 94, 123, 100, 128, 143, 1, 24, 65, 53, 107, 17, 85, 48, 11, 137, 7, 29, 67,
            26, 32, 100, 74, 112, 2, 83, 10, 58, 26, 90, 120, 50, 73, 106, 60, 3, 14, 55, 124, 68, 84, 11, 42, 94, 18, 72, 52, 30, 73, 86, 100,
            121, 14, 64, 33, 128, 114, 81, 62, 22, 138, 93, 17, 43, 9, 76, 103, 91, 2, 130
        };

        ColorSwatch()
        {
            Occupied = new HashSet<int>();
            DefaultColor = new Color(-6543440);
            // The entries sit in groups of eight, and Next's jump arithmetic depends on that
            // grouping, so inserting or removing entries shifts every group boundary as well as
            // the ranges tested in IsReddish.
            Colors = new List<Color>
            {
                new Color(-1074534), new Color(-1739917), new Color(-1092784), new Color(-769226), new Color(-1754827), new Color(-2937041), new Color(-3790808), new Color(-4776932), 
                new Color(-749647), new Color(-1023342), new Color(-1294214), new Color(-1499549), new Color(-2614432), new Color(-4056997), new Color(-5434281), new Color(-7860657), 
                new Color(-3238952), new Color(-4560696), new Color(-5552196), new Color(-6543440), new Color(-7461718), new Color(-8708190), new Color(-9823334), new Color(-11922292), 
                new Color(-5005861), new Color(-6982195), new Color(-8497214), new Color(-10011977), new Color(-10603087), new Color(-11457112), new Color(-12245088), new Color(-13558894),
                new Color(-6313766), new Color(-8812853), new Color(-10720320), new Color(-12627531), new Color(-13022805), new Color(-13615201), new Color(-14142061), new Color(-15064194),
                new Color(-7288071), new Color(-10177034), new Color(-12409355), new Color(-14575885), new Color(-14776091), new Color(-15108398), new Color(-15374912), new Color(-15906911),
                new Color(-8268550), new Color(-11549705), new Color(-14043402), new Color(-16537100), new Color(-16540699), new Color(-16611119), new Color(-16615491), new Color(-16689253),
                new Color(-8331542), new Color(-11677471), new Color(-14235942), new Color(-16728876), new Color(-16732991), new Color(-16738393), new Color(-16743537), new Color(-16752540),
                new Color(-8336444), new Color(-11684180), new Color(-14244198), new Color(-16738680), new Color(-16742021), new Color(-16746133), new Color(-16750244), new Color(-16757440),
                new Color(-5908825), new Color(-8271996), new Color(-10044566), new Color(-11751600), new Color(-12345273), new Color(-13070788), new Color(-13730510), new Color(-14983648),
                new Color(-3808859), new Color(-5319295), new Color(-6501275), new Color(-7617718), new Color(-8604862), new Color(-9920712), new Color(-11171025), new Color(-13407970),
                new Color(-1642852), new Color(-2300043), new Color(-2825897), new Color(-3285959), new Color(-4142541), new Color(-5262293), new Color(-6382300), new Color(-8227049),
                new Color(-2659), new Color(-3722), new Color(-4520), new Color(-5317), new Color(-141259), new Color(-278483), new Color(-415707), new Color(-688361),
                new Color(-8062), new Color(-10929), new Color(-13784), new Color(-16121), new Color(-19712), new Color(-24576), new Color(-28928), new Color(-37120),
                new Color(-13184), new Color(-18611), new Color(-22746), new Color(-26624), new Color(-291840), new Color(-689152), new Color(-1086464), new Color(-1683200),
                new Color(-21615), new Color(-30107), new Color(-36797), new Color(-43230), new Color(-765666), new Color(-1684967), new Color(-2604267), new Color(-4246004),
                new Color(-4412764), new Color(-6190977), new Color(-7508381), new Color(-8825528), new Color(-9614271), new Color(-10665929), new Color(-11652050), new Color(-12703965),
                new Color(-5194043), new Color(-7297874), new Color(-8875876), new Color(-10453621), new Color(-11243910), new Color(-12232092), new Color(-13154481), new Color(-14273992)
            };
        }

        /// <summary>
        /// Rebuilds the palette as C# initializer text; i starts at 1 so the modulo tests count
        /// items, putting a line break after every fourth item and a second break after every
        /// eighth, e.g. item 8 is followed by a blank line.
        /// </summary>
        public override string ToString()
        {
            var colors = string.Empty;
            for (int i = 1; i <= Colors.Count; i++)
            {
                colors += $"new Color( {Colors[i-1].ToArgb()} ), ";
                if (i % 4 == 0) colors += "\r\n";
                if (i % 8 == 0) colors += "\r\n";
            }
            return colors;
        }

        /// <summary>
        /// The argument is an ARGB value, and a duplicate is ignored; a value that is not in the
        /// palette is still stored but never matches anything Next scans.
        /// </summary>
        public void Occupy(int color)
        {
            if (!Occupied.Contains(color))
                Occupied.Add(color);
        }

        /// <summary>
        /// A lastColor of 0 means there is no previous color, and the start point becomes the first
        /// unclaimed entry; otherwise it is lastColor's palette position.
        /// </summary>
        public int Next(int lastColor = 0)
        {
            var color = -1;
            var index = -1;
            if (lastColor == 0)
            {
                for (var i = 0; i < Colors.Count; i++)
                {
                    if (!Occupied.Contains(Colors[i].ToArgb()))
                    {
                        index = i;
                        break;
                    }
                }
            }
            else index = GetColorIndex(lastColor);

            // An index of -1 (everything is claimed when lastColor is 0, or lastColor is not in
            // the palette) skips the scan and goes straight to the random pick.
            if (index > -1)
            {
                // Moves to the second entry of the next group of eight, because integer division
                // drops the position within the group: index 5 gives (0+1)*8+1 = 9, and index 19
                // gives (2+1)*8+1 = 25.
                index = (index / 8 + 1) * 8 + 1;
                // Starting past the last group restarts the scan at entry 0.
                if (index >= Colors.Count) index = 0;
                for (var i = index; i < Colors.Count; i++)
                {
                    var rgb = Colors[i].ToArgb();
                    if (!Occupied.Contains(rgb))
                    {
                        color = rgb;
                        break;
                    }
                }
                // Wraps around to the entries before the start point, so the two loops together
                // check every entry once.
                if (color == -1)
                {
                    for (var i = 0; i < index; i++)
                    {
                        var rgb = Colors[i].ToArgb();
                        if (!Occupied.Contains(rgb))
                        {
                            color = rgb;
                            break;
                        }
                    }
                }
            }

            // When every entry is claimed, the result is a random entry that may already be
            // claimed.
            if (color == -1)
            {
                index = new Random().Next(Colors.Count);
                color = Colors[index].ToArgb();
            }

            return color;
        }

        /// <summary>
        /// ind is a running counter, and values at or past the table length wrap by modulo, so ind
        /// equal to the length gives the same color as ind 0, which is entry 3, Colors[3]; a
        /// negative ind fails on the array lookup.
        /// </summary>
        public int NextHarm(int ind)
        {
            var l = HarmColorSequence.Length;
            if (ind < l)
            {
                var i = HarmColorSequence[ind];
                if (i < Colors.Count)
                    return Colors[i].ToArgb();
                else return GetRandom();
            }
            return NextHarm(ind % l);
        }

        public int GetRandom()
        {
            // Random.Next(n) returns 0 to n-1, so the position is always valid; Occupied is
            // neither checked nor updated.
            var i = Random.Next(Colors.Count);
            return Colors[i].ToArgb();
        }

        /// <summary>
        /// True only for palette positions 0 to 15 and 103 to 128; a value that is not in the
        /// palette gives -1 and so returns false.
        /// </summary>
        public bool IsReddish(int color)
        {
            var ind = GetColorIndex(color);
            return ((ind >= 0 && ind <= 15) || (ind >= 103 && ind <= 128));
        }

        /// <summary>
        /// Matches by Color equality and returns the first matching position, or -1 when none
        /// matches.
        /// </summary>
        public int GetColorIndex(int color)
        {
            return Colors.IndexOf(new Color(color));
        }
    }
}

/*
 * Turns an integer level, and for some methods a slot number, into the game's float values:
 * upgrade prices, tap damage, enemy health, coin rewards, helper, minigun and mortar stats, and
 * skill damage. All methods are static; the minigun and mortar ones also write each running total
 * to the console. Most run a loop from 2 to level that adds or multiplies a step, so level 1
 * returns the start value and levels of 1 or below skip the loop. The semi-boss and super-boss
 * health methods build on the mini-boss one.
 */
using UnityEngine;
using System;

namespace Assets.Utilities
{
    class NumberHelper
    {
        /// <summary>
        /// Each level triples the price: a start of 3,000,000 gives 9,000,000 at level 1 and
        /// 27,000,000 at level 2, and level 0 returns the start price.
        /// </summary>
        public static float GetPrice(float startPrice, int level)
        {
            return startPrice * Mathf.Pow(3, level);
        }

        public static float GetDamage(int level)
        {
            if (level == 1)
            {
                return 1f;
            }

            float result = 1;
            float step = 1.1f;

            // Adds step per level, and at i = 10, 30, 50 and every 20 after, doubles both total
            // and step; for i below 10 the C# remainder is negative but nonzero, so no doubling.
            // Level 10: 1 + 8 × 1.1 = 9.8, plus 1.1 is 10.9, doubled to 21.8 with step 2.2.
            for (int i = 2; i <= level; i++)
            {
                result += step;
                if ((i - 10) % 20 == 0)
                {
                    result *= 2;
                    step *= 2;
                }

            }
            // Halving gives 10.9 at level 10 and 1.05 at level 2; levels of 0 or below halve 1 to
            // 0.5, which the clamp below lifts to 1.
            result /= 2f;

            if (result < 1)
            {
                result = 1f;
            }

            return result;
        }

        public static float GetMobLive(int level)
        {
            // Below level 10 health is a flat 27; from 10 it is 27 × 1.4 per multiple of 10 in
            // 2..level, times 4.2, so level 10 gives 158.76 and level 20 about 222.26.
            if (level < 10)
            {
                return 27;
            }

            float result = 27;

            for (int i = 2; i <= level; i++)
            {
                if (i % 10 == 0)
                {
                    result *= 1.4f;
                }
            }

            return result * 4.2f;
        }
        public static float GetMiniBossLive(int level)
        {
            if (level < 10)
            {
                return 27;
            }

            float result = 53;

            for (int i = 2; i <= level; i++)
            {
                // Multiplies by 1.7 at i = 11, 21, 31 and so on, so level 10 yields 53 × 3 = 159
                // and level 11 yields 90.1 × 3 = 270.3.
                if ((i - 1) % 10 == 0)
                {
                    result *= 1.7f;
                }
            }

            return result * 3f;
        }

        public static float GetSemiBossLive(int level)
        {
            return GetMiniBossLive(level) * 2.3f;
        }

        /// <summary>
        /// Semi-boss is 2.3 times mini-boss health and super-boss 11 times that, 25.3 times in all:
        /// 4022.7 at level 10.
        /// </summary>
        public static float GetSuperBossLive(int level)
        {
            return GetSemiBossLive(level) * 11f;
        }

        public static float GetPricePower(int level)
        {
            if (level == 1)
            {
                return 1f;
            }

            float result = 1;
            float step = 1.1f;

            // Levels 2 to 9 each add 1.1 and from 10 each level i adds i / 8 + 2, so level 10 sums
            // 9.8 + 3.25 = 13.05 and returns 19.575. Level 1 returns 1 without the 1.5 factor; 0
            // or below returns 1.5.
            for (int i = 2; i <= level; i++)
            {
                if (i >= 10)
                {
                    result += i / 8f + 2;
                }
                else
                {
                    result += step;
                }
            }

            return result * 1.5f;
        }

        public static float GetMonsterCoins(int level)
        {
            if (level < 10)
            {
                return 1;
            }

            float result = 1;
            float step = 1.3f;

            // The i < 10 branch only holds result at 1, so from level 10 the value is 1 + 1.3 ×
            // (level − 9): 2.3 at level 10, 4.9 at level 12.
            for (int i = 2; i <= level; i++)
            {
                if (i < 10)
                {
                    result = 1;
                }
                else
                {
                    result += step;
                }
            }

            return result;
        }

        public static float GetHelperDamage(int number, int level)
        {
            
            // Level-1 damage is 8.72 for helper 1 and helper n−1's value times (n + 1) after it:
            // 26.16, then 104.64. Recursion ends only at number 1, so number must be 1 or more.
            float result;
            float baseHelperDamage = 0;
            if (number == 1)
            {
                result = 8.72f;
            }
            else
            {
                result = GetHelperDamage(number - 1, 1) * (number + 1);
            }

            // Per-level increment for helpers 1 to 10; any other number keeps 0, so level changes
            // nothing.
            switch (number)
            {
                case 1:
                    baseHelperDamage = 3.3f;
                    break;
                case 2:
                    baseHelperDamage = 17f;
                    break;
                case 3:
                    baseHelperDamage = 52f;
                    break;
                case 4:
                    baseHelperDamage = 209f;
                    break;
                case 5:
                    baseHelperDamage = 1464f;
                    break;
                case 6:
                    baseHelperDamage = 6278f;
                    break;
                case 7:
                    baseHelperDamage = 43948f;
                    break;
                case 8:
                    baseHelperDamage = 351590f;
                    break;
                case 9:
                    baseHelperDamage = 3164314f;
                    break;
                case 10:
                    baseHelperDamage = 31643136f;
                    break;


            }

            if (level == 1)
            {
                return result;
            }

            // Each level above 1 adds twice the table value: helper 1 at level 3 is 8.72 + 2 × 3.3
            // × 2 = 21.92.
            for (int i = 2; i <= level; i++)
            {
                result += baseHelperDamage * 2;
            }

            return result;
        }

        internal static float GetHelperPrice(int number, int level)
        {
            float result;
            float basePrice = 0;
            if (number == 1)
            {
                result = 100f;
            }
            else
            {
                // Level-1 price is 100 for helper 1 and the previous helper's level-1 price times
                // number after it: 200, 600, 2400.
                result = GetHelperPrice(number - 1, 1) * number;
            }

            switch (number)
            {
                case 1:
                    basePrice =43f;
                    break;
                case 2:
                    basePrice = 132f;
                    break;
                case 3:
                    basePrice = 570f;
                    break;
                case 4:
                    basePrice = 2850f;
                    break;
                case 5:
                    basePrice = 500f;
                    break;
                case 6:
                    basePrice = 65300f;
                    break;
                case 7:
                    basePrice = 507500f;
                    break;
                case 8:
                    basePrice = 4572000f;
                    break;
                case 9:
                    basePrice = 40720000f;
                    break;
                case 10:
                    basePrice = 507920000f;
                    break;


            }

            if (level == 1)
            {
                return result;
            }

            // Adds 1.1 × basePrice per level above 1, then doubles: helper 1 at level 2 costs (100
            // + 47.3) × 2 = 294.6, while level 1 returned 100 undoubled.
            for (int i = 2; i <= level; i++)
            {
                result += basePrice * 1.1f;
            }

            return result * 2f;
        }

        public static float GetMinigunDamage(int number, int level)
        {
            float result = 0;
            float baseDamage = 0;
            // Only slots 1 and 2 have values; any other number returns 0 at every level.
            switch (number)
            {
                case 1:
                    result = 175.67992f;
                    baseDamage = 175f;
                    break;
                case 2:
                    result = 1406.7188f;
                    baseDamage = 1406f;
                    break;
            }
            if (level == 1)
            {
            

                return result;
            }

            // Slot 1 at level 2 is 175.67992 + 192.5 = 368.17992.
            for (int i = 2; i <= level; i++)
            {
               
                result += baseDamage * 1.1f;

                Console.WriteLine(i.ToString().PadLeft(5) + ":------------ " + result);

            }

            return result ;

        }


        public static float GetMinigunPrice(int number, int level)
        {
            float result = 0;
            float basePrice = 0;
            switch (number)
            {
                case 1:
                    result = 6000f;
                    basePrice = 3000f;
                    break;
                case 2:
                    result = 12000f;
                    basePrice = 6000f;
                    break;
                
            }

            if (level == 1)
            {
             

                return result;
            }

            // Slot 1 at level 2: (6000 + 3300) × 1.5 = 13,950; level 1 returned 6000 without the
            // 1.5.
            for (int i = 2; i <= level; i++)
            {
                
                result += basePrice * 1.1f;

                Console.WriteLine(i.ToString().PadLeft(5) + ":------------ " + result);

            }

            return result * 1.5f;

        }

        public static float GetMortairDamage(int number, int level)
        {
            float result = 0;
            float baseDamage = 0;
            switch (number)
            {
                case 1:
                    result = 175.67992f;
                    baseDamage = 175f;
                    break;
                case 2:
                    result = 1406f;
                    baseDamage = 1406f;
                    break;

            }
            if (level == 1)
            {


                return result;
            }

            // Slot 2 starts at its base, so level 2 gives 1406 + 1546.6 = 2952.6.
            for (int i = 2; i <= level; i++)
            {

                result += baseDamage * 1.1f;

                Console.WriteLine(i.ToString().PadLeft(5) + ":------------ " + result);

            }
       
            return result;

        }


        public static float GetMortairPrice(int number, int level)
        {
            float result = 0;
            float basePrice = 0;
            switch (number)
            {
                case 1:
                    result = 30000f;
                    basePrice = 15000f;
                    break;
                case 2:
                    result = 85000f;
                    basePrice = 42500f;
                    break;

            }

            if (level == 1)
            {
               

                return result;
            }

            // Slot 1 at level 2: (30000 + 16500) × 1.5 = 69,750.
            for (int i = 2; i <= level; i++)
            {
             

                result += basePrice * 1.1f;

                Console.WriteLine(i.ToString().PadLeft(5) + ":------------ " + result);

            }

            return result * 1.5f;

        }

        /// <summary>
        /// Compounds the multiplier once per level above 1, giving
        /// playerDamage * multiplier^(level - 1). With multiplier 1.5 at level 3 the factor is 2.25.
        /// </summary>
        public static float GetSkillDamage(float playerDamage, int level, float multiplier)
        {
            float result = playerDamage;
            // Levels of 0 or below also return playerDamage unchanged, since the loop below does
            // not run.
            if (level == 1)
            {
                return playerDamage;
            }


            for (int i = 2; i <= level; i++)
            {
                result *= multiplier;
            }

            return result;
        }
    }
}

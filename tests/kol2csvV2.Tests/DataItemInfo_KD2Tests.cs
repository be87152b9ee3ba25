/*
 * Checks with xUnit each public static info_ array of DataItemInfo_KD2: every item must read
 * level_count_bytes_name with three unsigned integers, half-width voiced marks may only follow
 * half-width kana, and levels must nest, so a group opener (zero bytes, empty name) is directly
 * followed by an item one level deeper.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Xunit;

namespace kol2csvV2.Tests
{
    public class DataItemInfo_KD2Tests
    {
        /// <summary>
        /// DataItemInfo_KD2 の info_* 配列すべて（配列名, 項目）
        /// </summary>
        static List<(string Name, string[] Items)> Infos()
        {
            var infos = typeof(DataItemInfo_KD2).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.Name.StartsWith("info_"))
                .Select(f => (f.Name, (string[])f.GetValue(null)))
                .ToList();
            // An empty list would let both facts pass without checking anything.
            Assert.NotEmpty(infos);
            return infos;
        }

        /// <summary>
        /// 項目 level_count_bytes_name を分ける。先頭の3つが整数でなければ null
        /// </summary>
        static (int Level, int Count, int Bytes, string Name)? Parse(string item)
        {
            // At most four parts keeps underscores in the name: "1_0_2_a_b" gives name "a_b".
            string[] parts = item.Split('_', 4);
            if (parts.Length < 4)
            {
                return null;
            }
            int[] numbers = new int[3];
            for (int i = 0; i < 3; i++)
            {
                // NumberStyles.None rejects signs and spaces, so "-1" makes the item unparseable.
                if (!int.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out numbers[i]))
                {
                    return null;
                }
            }
            return (numbers[0], numbers[1], numbers[2], parts[3]);
        }

        [Fact]
        public void EveryItemReadsLevelCountBytesName()
        {
            foreach (var (name, items) in Infos())
            {
                foreach (string item in items)
                {
                    Assert.True(Parse(item) != null, $"{name}: \"{item}\" is not level_count_bytes_name");
                    // 半角の濁点・半濁点は半角カナの後にだけ付く
                    Assert.DoesNotMatch("(^|[^ｦ-ﾝ])[ﾞﾟ]", item);
                }
            }
        }

        [Fact]
        public void GroupOpenerIsFollowedByNextLevelAndDeeperItemsStandInsideAGroup()
        {
            foreach (var (name, items) in Infos())
            {
                // deepest is the highest level the next item may take; starting at 1 forces the
                // first item to level 1.
                int deepest = 1;
                for (int i = 0; i < items.Length; i++)
                {
                    var item = Parse(items[i]);
                    Assert.True(item != null, $"{name}: \"{items[i]}\" is not level_count_bytes_name");
                    int level = item.Value.Level;
                    Assert.True(level >= 1 && level <= deepest, $"{name}: \"{items[i]}\" stands outside a group of level {level - 1}");
                    // After an opener such as "1_3_0_" the next item must be level 2 and later
                    // ones may stay there; any other item caps the next at its own level, while
                    // shallower levels stay allowed.
                    if (item.Value.Bytes == 0 && item.Value.Name == "")
                    {
                        Assert.True(i + 1 < items.Length && Parse(items[i + 1])?.Level == level + 1,
                            $"{name}: group \"{items[i]}\" is not followed by an item of level {level + 1}");
                        deepest = level + 1;
                    }
                    else
                    {
                        deepest = level;
                    }
                }
            }
        }
    }
}

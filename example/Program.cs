/*
 * Prints the items of each string array field on DataItemInfo_KD2 named "info_" plus a
 * command-line argument, in argument order.
 */
using System;

namespace kol2csvV2.Example
{
    /// <summary>
    /// 引数のデータ種別（den1, uma, ...）ごとに DataItemInfo_KD2.info_種別 の項目を1行ずつ出力する
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            foreach (string kind in args)
            {
                // An unknown kind throws after earlier kinds have printed.
                var field = typeof(DataItemInfo_KD2).GetField("info_" + kind)
                    ?? throw new ArgumentException("unknown data kind: " + kind);
                foreach (string item in (string[])field.GetValue(null))
                {
                    Console.WriteLine(item);
                }
            }
        }
    }
}

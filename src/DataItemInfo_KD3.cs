/*
 * Declares a partial class whose public parameterless constructor performs no initialization.
 */
namespace kol2csvV2
{
    partial class DataItemInfo_KD3
    {
        public DataItemInfo_KD3() { }

    }
}

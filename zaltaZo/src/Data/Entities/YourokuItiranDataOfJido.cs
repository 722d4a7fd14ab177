/*
 * Gathers nine lists of records keyed by a grade code, plus link state, and builds new instances
 * from old ones instead of editing them in place. The copy constructor makes fresh lists holding
 * the same element objects. MergeYouroku appends another instance's nine record lists onto such a
 * copy, and MergeLink appends only its link list and takes its LinkStatus. Neither merge removes
 * duplicates, so ClearYouroku must drop a grade code's rows from the base first when that grade is
 * being reloaded rather than added.
 */
using System.Collections.Generic;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;


namespace zaltaZo.Data.Entities
{
    public class YourokuItiranDataOfJido
    {
        /// <summary>
        /// Starts every list empty and non-null, which the copy constructor and the merges rely on
        /// when they call ForEach and AddRange.
        /// </summary>
        public YourokuItiranDataOfJido()
        {
            MeiboData = new List<MeiboData>();
            GakusyuData = new List<GAKUSYU_DAT>();
            DoutokuData = new List<DOUTOKU_DAT>();
            GaikokugoKatudoData = new List<GAIKOKUGO_KATUDO_DAT>();
            SogoGakusyuJikanData = new List<SOGO_GAKUSYU_JIKAN_DAT>();
            TokubetuKatudoData = new List<TOKUBETU_KATUDO_DAT>();
            KodoData = new List<KODO_DAT>();
            SogoSyokenData = new List<SOGO_SYOKEN_DAT>();
            SyukketuData = new List<SYUKKETU_DAT>();
            LinkJidoList = new List<LinkJidoData>();
            GakunenListToLoad = new List<int>();
        }

        /// <summary>
        /// 新規データのみ追加(古いデータをクリアする処理は別メソッドで対応する)
        /// </summary>
        /// <param name="source"></param>
        public YourokuItiranDataOfJido(YourokuItiranDataOfJido source) : this()
        {
            // Copies element references, not elements: editing an item in the new instance also
            // changes it in source, but adding or removing items does not. A null list in source
            // throws here.
            source.MeiboData.ForEach(src => MeiboData.Add(src));
            source.GakusyuData.ForEach(src => GakusyuData.Add(src));
            source.DoutokuData.ForEach(src => DoutokuData.Add(src));
            source.GaikokugoKatudoData.ForEach(src => GaikokugoKatudoData.Add(src));
            source.SogoGakusyuJikanData.ForEach(src => SogoGakusyuJikanData.Add(src));
            source.TokubetuKatudoData.ForEach(src => TokubetuKatudoData.Add(src));
            source.KodoData.ForEach(src => KodoData.Add(src));
            source.SogoSyokenData.ForEach(src => SogoSyokenData.Add(src));
            source.SyukketuData.ForEach(src => SyukketuData.Add(src));
            // Scalars come from source as they are; neither merge below changes JidoName,
            // CurrentJidoCd or CurrentSyussekiBango.
            JidoName = source.JidoName;
            CurrentJidoCd = source.CurrentJidoCd;
            CurrentSyussekiBango = source.CurrentSyussekiBango;
            LinkStatus = source.LinkStatus;
            source.LinkJidoList.ForEach(src => LinkJidoList.Add(src));
            source.GakunenListToLoad.ForEach(src => GakunenListToLoad.Add(src));
        }

        public List<MeiboData> MeiboData { get; set; }
        public List<GAKUSYU_DAT> GakusyuData { get; set; }
        public List<DOUTOKU_DAT> DoutokuData { get; set; }
        public List<GAIKOKUGO_KATUDO_DAT> GaikokugoKatudoData { get; set; }
        public List<SOGO_GAKUSYU_JIKAN_DAT> SogoGakusyuJikanData { get; set; }
        public List<TOKUBETU_KATUDO_DAT> TokubetuKatudoData { get; set; }
        public List<KODO_DAT> KodoData { get; set; }
        public List<SOGO_SYOKEN_DAT> SogoSyokenData { get; set; }
        public List<SYUKKETU_DAT> SyukketuData { get; set; }
        public string JidoName { get; set; }

        /// <summary>
        /// リンクしているビュー毎の現在の児童コード
        /// </summary>
        public int CurrentJidoCd { get; set; }
        /// <summary>
        /// リンクしているビュー毎の現在の出席番号
        /// </summary>
        public int CurrentSyussekiBango { get; set; }

        public LinkStatus LinkStatus { get; set; }

        public List<LinkJidoData> LinkJidoList { get; set; }

        public List<int> GakunenListToLoad { get; set; }

        public static YourokuItiranDataOfJido MergeYouroku(YourokuItiranDataOfJido baseData,
            YourokuItiranDataOfJido mergeData)
        {
            // Example: base holds two GakusyuData rows and mergeData one with the same grade code;
            // merged ends with three, in base-then-mergeData order, and both inputs are left
            // unchanged.
            var merged = new YourokuItiranDataOfJido(baseData);

            merged.MeiboData.AddRange(mergeData.MeiboData);
            merged.GakusyuData.AddRange(mergeData.GakusyuData);
            merged.DoutokuData.AddRange(mergeData.DoutokuData);
            merged.GaikokugoKatudoData.AddRange(mergeData.GaikokugoKatudoData);
            merged.SogoGakusyuJikanData.AddRange(mergeData.SogoGakusyuJikanData);
            merged.TokubetuKatudoData.AddRange(mergeData.TokubetuKatudoData);
            merged.KodoData.AddRange(mergeData.KodoData);
            merged.SogoSyokenData.AddRange(mergeData.SogoSyokenData);
            merged.SyukketuData.AddRange(mergeData.SyukketuData);

            return merged;
        }

        public static YourokuItiranDataOfJido MergeLink(YourokuItiranDataOfJido baseData, YourokuItiranDataOfJido mergeData)
        {
            var merged = new YourokuItiranDataOfJido(baseData);

            merged.LinkJidoList.AddRange(mergeData.LinkJidoList);
            // LinkStatus is taken from mergeData, overriding base, while the nine record lists
            // stay exactly as copied from base.
            merged.LinkStatus = mergeData.LinkStatus;

            return merged;
        }

        /// <summary>
        /// Edits this instance in place; link data, GakunenListToLoad and the scalar fields are
        /// kept. A grade code with no matching rows changes nothing.
        /// </summary>
        public void ClearYouroku(int gakunenCd)
        {
            // MeiboData compares its GakunenCd property; the other eight lists compare GAKUNEN_CD.
            MeiboData.RemoveAll(dat => dat.GakunenCd == gakunenCd);
            GakusyuData.RemoveAll(dat => dat.GAKUNEN_CD == gakunenCd);
            DoutokuData.RemoveAll(dat => dat.GAKUNEN_CD == gakunenCd);
            GaikokugoKatudoData.RemoveAll(dat => dat.GAKUNEN_CD == gakunenCd);
            SogoGakusyuJikanData.RemoveAll(dat => dat.GAKUNEN_CD == gakunenCd);
            TokubetuKatudoData.RemoveAll(dat => dat.GAKUNEN_CD == gakunenCd);
            KodoData.RemoveAll(dat => dat.GAKUNEN_CD == gakunenCd);
            SogoSyokenData.RemoveAll(dat => dat.GAKUNEN_CD == gakunenCd);
            SyukketuData.RemoveAll(dat => dat.GAKUNEN_CD == gakunenCd);
        }
    }
}

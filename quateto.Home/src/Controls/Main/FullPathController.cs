/*
 * Builds assembly-qualified type names for HOME content. For example, folder "Navi" and content
 * "Foo" give "quateto.Home.Controls.Main.Navi.Foo, quateto.Home".
 */
namespace quateto.Home.Controls.Main
{
    /// <summary>
    /// HOMEのコンテンツの型名を作成する
    /// </summary>
    public static class FullPathController
    {
        /// <summary>
        /// "quateto.Home.Controls.Main.{フォルダ}.{コンテンツ名}, quateto.Home" を返す
        /// </summary>
        public static string fncToCreateContentsFullyQualifiedName(string folder, string contentName)
        {
            return string.Format("quateto.Home.Controls.Main.{0}.{1}, quateto.Home", folder, contentName);
        }
    }
}

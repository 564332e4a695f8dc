/*
 * Keeps one process-wide instance, created when the type is initialized, that carries three
 * mutable flags read and written through properties; the private constructor prevents any other
 * instance, and nCancelFlg starts at its default of 0.
 */
namespace ALRIRIO.Class
{
    public sealed class Singleton
    {
        private static readonly Singleton instance = new Singleton();

        int flg;

        //アップロード中止フラグ
        int nCancelFlg;

        public int NCancelFlg
        {
            get { return nCancelFlg; }
            set { nCancelFlg = value; }
        }

        bool startFlg;

        public bool StartFlg
        {
            get { return startFlg; }
            set { startFlg = value; }
        }

        public int Flg
        {
            get { return flg; }
            set { flg = value; }
        }

        private Singleton()
        {
            flg = 0;
            startFlg = false;
        }

        // Singletonのシングルトンインスタンス
        public static Singleton Instance
        {
            get { return instance; }
        }
    }
}

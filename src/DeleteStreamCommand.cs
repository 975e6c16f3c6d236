/*
 * Builds the request that removes the stream shown in one window of one screen, and parses the
 * reply as DeleteStreamRelay through the base class.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class DeleteStreamCommand:CommandBase<DeleteStreamRelay>
    {
        #region 构造函数

        /// <summary>
        /// 大类构造函数
        /// </summary>
        /// <param name="screen">屏幕号</param>
        /// <param name="window">窗口号</param>
        public DeleteStreamCommand( string screen , string window) : base( true )
        {
            // The request string is built once here and stored in _cmdString. The base constructor
            // has already run, so _isUsePost has its final value when GenerationJsonString reads
            // it.
            _cmdString = GenerationJsonString( screen , window );
        }

        #endregion

        #region 抽象类

        /// <summary>
        /// 执行Parse命令 返回执行Parse命令的数据类型
        /// </summary>
        /// <returns></returns>
        public override DeleteStreamRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        #endregion

        #region 各个子类继承重写的方法

        /// <summary>
        /// 生成json字符串
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected override string GenerationJsonString( params object[] param )
        {
            // With _isUsePost set, the two values go into a JSON body. Otherwise they go into a
            // query string: screen 1 and window 2 give /api/DeleteStream?screen=1&windows=2.
            if ( _isUsePost )
            {
                var r = new { DeleteStream = new { screen = param[0] , window = param[1] } };
                return GenerationJsonString(r);
            }

            return string.Format( "/api/DeleteStream?screen={0}&windows={1}" , param[0], param[1 ] ); 
        }

        /// <summary>
        /// 清理数据
        /// </summary>
        protected override void CleanData()
        {
            base.CleanData();
        }

        #endregion
    }
}

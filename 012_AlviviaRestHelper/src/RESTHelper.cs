using Alvivia.Common;

namespace Alvivia.RestHelper
{
  /// <summary>
  /// 對象模板，當運行過程中需要記錄信息后，會觸發方法。<BR></BR>
  /// 需要外部指示是用什麼窗口來記錄這些信息。
  /// </summary>
  public delegate void RESTHelperInfoLogDelegate(object userData, object sender, params object[] args);
}

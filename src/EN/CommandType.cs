using System;

namespace EN
{
	/// <summary>
	/// 远程通讯命令类型的枚举。
	/// </summary>
	public enum CommandType
	{
		Invalid			= 0,	// 无效命令
		Login			= 1,	// 登录
		LoginOkay		= 2,	//	登录成功
		LoginBad		= 3,	//	登录失败
		Logout			= 4,	// 登出
		GetVersion		= 5,	//	获取版本
		Version			= 6,	//	版本
		Ping			= 7,	//	Ping
		Pong			= 8,	//	Pong
		Status			= 9,	//	状态
		NetFileStart	= 10,	//	网络文件传输开始
		NetFileData		= 11,	//	网络文件传输数据
		NetFileEnd		= 12,	//	网络文件传输结束
		Closed			= 13,	//	连接已关闭
		NewConnection	= 14,	//	新的连接
		Authenticate	= 15,	// 向远程回调服务器发送认证信息
		AuthReply		= 16,	//	远程回调服务器询问认证信息
		Noop			= 100,	// 无操作
		/// <summary>
		/// Values below User are system-reserved; SubscribeEvents refuses event ids under 256.
		/// </summary>
		User			= 256,	// 用户自定义命令

		// EN 客户通讯命令协议。
		SendEvent = 257,	
		/// <summary>
		/// Subscribe to Shutdown take 258 to 262 implicitly, and these numbers travel on the wire.
		/// </summary>
		Subscribe,
		Unsubscribe,
		SubscribeReply,
		UnsubscribeReply,
		Shutdown
	}
}

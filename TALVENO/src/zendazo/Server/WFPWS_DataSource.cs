using System;
using System.Data;
using System.Net;


namespace zendazo.Server
{
	/// <summary>
	/// WFPWS_DataSource 是WS数据源访问接口
	/// </summary>
	public class WFPWS_DataSource
	{
		private MIDETORDataSource.IPubDataSource mywebservice1;
		private string serverurl;
		private int liketype;

        /// <summary>
        /// Encrypts again on every read; nothing is cached.
        /// </summary>
        internal static string encryptcode1
		{
			get
			{
					return  MIDETORPublic.encryptMeg.Encrypt("YOUR_ENCRYPT_CODE_1","YOUR_ENCRYPT_KEY");
			}
		}


        internal static string encryptcode2
		{
			get
			{
                return MIDETORPublic.encryptMeg.Encrypt("YOUR_ENCRYPT_CODE_2", "YOUR_ENCRYPT_KEY");
			}
		}
		
		/// <summary>
		/// WFPWS_DataSource 构造函数
		/// </summary>
		/// <param name="url">服务器端接口</param>
		/// <param name="type">连接方式，0:标准Web Service ,1:.NET Remoting</param>
		public WFPWS_DataSource(string url,int type)
		{
			// A type other than 0 or 1 leaves mywebservice1 null. The instance calls below then
			// pass their checks and throw NullReferenceException.
			liketype=type;
			serverurl=url;

			if(!string.IsNullOrEmpty(serverurl))
			{
				if(liketype==0)
				{
					mywebservice1=new MIDETORDataSource.MIDETORWebservice();
					mywebservice1.ServerUrl=serverurl;
				}
				else if(liketype==1)
				{
					mywebservice1=new MIDETORDataSource.MIDETORDataRemoting();
					mywebservice1.ServerUrl=serverurl;
				}
				
			}
		}

        /// <summary>
        /// Uses the fixed default server address over a standard web service.
        /// </summary>
        public WFPWS_DataSource()
		{
			liketype=0;
			serverurl="http://192.168.1.210";

			if(!string.IsNullOrEmpty(serverurl))
			{
				if(liketype==0)
				{
					mywebservice1=new MIDETORDataSource.MIDETORWebservice();
					mywebservice1.ServerUrl=serverurl;
				}
				else if(liketype==1)
				{
					mywebservice1=new MIDETORDataSource.MIDETORDataRemoting();
					mywebservice1.ServerUrl=serverurl;
				}
				
			}
		}

		
		private  string setsysParm(string  Param)
		{
			// Uses the first address the local host reports. An empty address list would make
			// addr[0] throw.
			System.Net.IPAddress[] addr = Dns.GetHostByName(Dns.GetHostName()).AddressList;
			// Appends the caller IP pair only when it is absent, so it is never duplicated. For
			// example, "a" becomes "a[##]'WFPIP','<first local address>'". A null Param throws
			// here.
			if(!Param.Contains("[##]'WFPIP'"))
			{
				Param=Param + "[##]'WFPIP','" + addr[0].ToString() +"'";
			}
			return Param ;
		}

		/// <summary>
		/// MIDETOR_SYS_ExeWTSelectSQL 是查询接口
		/// </summary>
		/// <param name="Objname">查询模块名称</param>
		/// <param name="TaskID">任务ID</param>
		/// <param name="Param">参数化查询参数，参数之间用'[##]'进行分割，如：[objid]'[##]'name'</param>
		/// <param name="UserName">用户名</param>
		/// <param name="err">错误状态</param>
		/// <returns>数据集</returns>
        public DataSet MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            err = "";
            // An empty module name or server URL returns null with err left empty, so callers must
            // check for null, not for err.
            if (string.IsNullOrEmpty(Objname)) return null;
            if (string.IsNullOrEmpty(serverurl)) return null;

            Param = setsysParm(Param);

            return mywebservice1.MIDETOR_SYS_ExeWTSelectSQL(Objname, TaskID, Param, UserName, out err);

        }
		/// <summary>
		/// MIDETOR_SYS_ExeWTSelectSQLOut 是虚拟查询接口
		/// </summary>
		/// <param name="Objname">查询模块名称</param>
		/// <param name="TaskID">任务ID</param>
		/// <param name="Param">参数化查询参数，参数之间用'[##]'进行分割，如：[objid]'[##]'name'</param>
		/// <param name="UserName">用户名</param>
		/// <param name="myst">用于上查传递虚拟数据集</param>
		/// <param name="err">错误状态</param>
		/// <returns>下行数据集</returns>
		public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname,int TaskID,string Param,string UserName,DataSet myst,out string err)
		{

			err="";
			if(string.IsNullOrEmpty(Objname)) return null;
			if(string.IsNullOrEmpty(serverurl)) return null;
			
			Param=setsysParm(Param);

			return mywebservice1. MIDETOR_SYS_ExeWTSelectSQLOut( Objname, TaskID,Param, UserName, myst == null ? null : MIDETORPublic.DataCtrl.ZipDataset(myst), out err);

		}

		/// <summary>
		/// MIDETOR_SYS_ExeWTInsertSQL 是对新增数据库接口的调度
		/// </summary>
		/// <param name="Objname">插入表名称</param>
		/// <param name="TaskID">任务ID</param>
		/// <param name="Param">参数化查询参数，参数之间用'[##]'进行分割，如：[objid]'[##]'name'</param>
		/// <param name="UserName">用户名</param>
		/// <param name="err">错误状态</param>
		/// <returns>新增结果</returns>
		public DataSet MIDETOR_SYS_ExeWTInsertSQL(string Objname,int TaskID,string Param,string UserName,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(Objname)) return null;
			if(string.IsNullOrEmpty(serverurl)) return null;
			
			Param=setsysParm(Param);
			return mywebservice1.MIDETOR_SYS_ExeWTInsertSQL( Objname, TaskID,Param, UserName, out err);

		}
		/// <summary>
		/// MIDETOR_SYS_ExeWTUpdateSQL 是对更新数据库接口的调度
		/// </summary>
		/// <param name="Objname">更新表名称</param>
		/// <param name="TaskID">任务ID</param>
		/// <param name="Param">参数化查询参数，参数之间用'[##]'进行分割，如：[objid]'[##]'name'</param>
		/// <param name="UserName">用户名</param>
		/// <param name="err">错误状态</param>
		/// <returns>更新结果</returns>
		public DataSet MIDETOR_SYS_ExeWTUpdateSQL(string Objname,int TaskID,string Param,string UserName,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(Objname)) return null;
			if(string.IsNullOrEmpty(serverurl)) return null;
			
			Param=setsysParm(Param);
			return mywebservice1.MIDETOR_SYS_ExeWTUpdateSQL( Objname, TaskID,Param, UserName, out err);

		}
		/// <summary>
		/// MIDETOR_SYS_ExeWTDeleteSQL 是对删除数据库接口的调度
		/// </summary>
		/// <param name="Objname">删除表名称</param>
		/// <param name="TaskID">任务ID</param>
		/// <param name="Param">参数化查询参数，参数之间用'[##]'进行分割，如：[objid]'[##]'name'</param>
		/// <param name="UserName">用户名</param>
		/// <param name="err">错误状态</param>
		/// <returns>删除结果</returns>
		public DataSet MIDETOR_SYS_ExeWTDeleteSQL(string Objname,int TaskID,string Param,string UserName,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(Objname)) return null;
			if(string.IsNullOrEmpty(serverurl)) return null;
			
			Param=setsysParm(Param);
			return mywebservice1.MIDETOR_SYS_ExeWTDeleteSQL( Objname, TaskID,Param, UserName, out err);

		}



		/// <summary>
		/// This static channel is separate from the instance one. A setServerUrl overload must run
		/// before any static call below.
		/// </summary>
		private static MIDETORDataSource.IPubDataSource myPubdata;
		private static int _linktype;
		private static string _serverurl;

		/// <summary>
		/// 设置静态访问的服务器地址及连接类型
		/// </summary>
		/// <param name="value"></param>
		/// <param name="linktype"></param>
		/// <returns></returns>
		public static string setServerUrl(string value,int linktype)
		{
			_linktype=linktype;
			_serverurl=value;

			if(!string.IsNullOrEmpty(_serverurl))
			{
				if(_linktype==0)
				{
					myPubdata=new MIDETORDataSource.MIDETORWebservice();
					myPubdata.ServerUrl=_serverurl;
				}
				else if(_linktype==1)
				{
					myPubdata=new MIDETORDataSource.MIDETORDataRemoting();
					myPubdata.ServerUrl=_serverurl;
				}
			}


			return _serverurl;
		}

		/// <summary>
		/// 使用默认地址设置静态访问的服务器
		/// </summary>
		/// <returns></returns>
		public static string setServerUrl()
		{
			_linktype=0;
			_serverurl="http://192.168.1.210";
	
			if(!string.IsNullOrEmpty(_serverurl))
			{
				if(_linktype==0)
				{
					myPubdata=new MIDETORDataSource.MIDETORWebservice();
					myPubdata.ServerUrl=_serverurl;
				}
				else if(_linktype==1)
				{
					myPubdata=new MIDETORDataSource.MIDETORDataRemoting();
					myPubdata.ServerUrl=_serverurl;
				}
			}


			return _serverurl;
		}

		/// <summary>
		/// 获取连接类型，0:标准Web Service ,1:.NET Remoting
		/// </summary>
		/// <returns></returns>
		public static int getLinktype()
		{
			return _linktype;
		}

		/// <summary>
		/// 获取WS服务端连接URL
		/// </summary>
		/// <returns></returns>
		public static string getServerUrl()
		{
			return _serverurl;
		}

		/// <summary>
		/// Same IP-appending rule as setsysParm, for static callers.
		/// </summary>
		private static  string getsysParm(string  Param)
		{
			System.Net.IPAddress[] addr = Dns.GetHostByName(Dns.GetHostName()).AddressList;
			if(!Param.Contains("[##]'WFPIP'"))
			{
				Param=Param + "[##]'WFPIP','" + addr[0].ToString() +"'";
			}
			return Param ;
		}


		/// <summary>
		/// MIDETOR_SYS_BuildExcel 是Excel创建接口
		/// </summary>
		/// <param name="WorkAppID">用户流程ID</param>
		/// <param name="FilePath">生成文件路径(None:桌面、Desktop:桌面、Personal:我的文档、配置文件的路径)</param>
		/// <param name="FileName">文件名称包括文件后缀</param>
		/// <param name="DS">DataSet</param>
		/// <param name="UserName">用户名</param>
		/// <param name="err">返回值：错误信息</param>
		/// <returns>是非成功</returns>
		public static bool MIDETOR_SYS_BuildExcel(int WorkAppID,string FilePath,string FileName,DataSet DS,string UserName,out string err)
		{
			err="";

			if(string.IsNullOrEmpty(FileName)) return false;
			// A link type that setServerUrl did not recognise leaves myPubdata null with a
			// non-empty URL, so this call throws.
			if(string.IsNullOrEmpty(_serverurl)) return false;


			return  myPubdata.MIDETOR_SYS_BuildExcel(WorkAppID,FilePath,FileName,DS,UserName,out err);

		}
		/// <summary>
		/// MIDETOR_SYS_SaveRecordStream 是进度保存接口
		/// </summary>
		/// <param name="UserName">用户名</param>
		/// <param name="TaskID">任务ID</param>
		/// <param name="Worktable">产生进度的发生地</param>
		/// <param name="MydsByte">文件字节流</param>
		/// <param name="err">返回值：错误信息</param>
		public static void MIDETOR_SYS_SaveRecordStream(string UserName,int TaskID,string Worktable,byte[] MydsByte,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(Worktable)) return ;
			if(string.IsNullOrEmpty(_serverurl)) return ;
			myPubdata.MIDETOR_SYS_SaveRecordStream(UserName,TaskID,Worktable, MydsByte, out err);

		}
		/// <summary>
		/// MIDETOR_SYS_GetRecordStream 是进度获取数据接口
		/// </summary>
		/// <param name="TaskID">任务ID</param>
		/// <param name="WorkTable">工作表</param>
		/// <param name="err">返回值：错误信息</param>
		/// <returns>获取的进度。格式如下：“行号，字段名，转入，转出：（注解）”</returns>
		public static DataSet MIDETOR_SYS_GetRecordStream(int TaskID,string WorkTable,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(WorkTable)) return null;
			if(string.IsNullOrEmpty(_serverurl)) return null;

			return myPubdata.MIDETOR_SYS_GetRecordStream(TaskID,WorkTable,out err);
		}
		/// <summary>
		/// MIDETOR_SYS_Upload 是文件上传接口
		/// </summary>
		/// <param name="ZipFileStream">文件字节流--带扩展信息，如extinfo字段的,格式如下："avatarname,20%,顶0"</param>
		/// <param name="FileName">文件名称</param>
		/// <param name="FileExt">文件类型</param>
		/// <param name="err">返回值：错误信息</param>
		/// <returns>返回文件路径信息。</returns>
		public static string  MIDETOR_SYS_Upload(byte[] ZipFileStream,string FileName,string FileExt,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(_serverurl)) return null;

			return myPubdata.MIDETOR_SYS_Upload(ZipFileStream,FileName,FileExt,out err);
		}
		/// <summary>
		/// MIDETOR_SYS_Download 是文件下载接口
		/// </summary>
		/// <param name="FileName">文件名称</param>
		/// <param name="err">返回值：错误信息</param>
		/// <returns>返回文件字节流。</returns>
		public static byte[] MIDETOR_SYS_Download(string FileName,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(_serverurl)) return null;
			return myPubdata.MIDETOR_SYS_Download(FileName,out err);
		}
		/// <summary>
		/// MIDETOR_SYS_FileToDBStream 是文件存储接口(文件存数据库)
		/// </summary>
		/// <param name="FileName">文件名称</param>
		/// <param name="TableName">表名称</param>
		/// <param name="FieldName">文件存储字段</param>
		/// <param name="Objid">数据表ID</param>
		/// <param name="UserName">用户名</param>
		/// <param name="err">返回值：错误信息</param>
		public static void MIDETOR_SYS_FileToDBStream(string FileName,string TableName,string FieldName,int Objid,string UserName,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(_serverurl)) return ;

			myPubdata.MIDETOR_SYS_FileToDBStream(FileName,TableName,FieldName,Objid,UserName,out err);

		}
		/// <summary>
		/// MIDETOR_SYS_DBStreamToFile 是文件存储接口(存储文件信息)--申请
		/// </summary>
		/// <param name="TableName">表名称</param>
		/// <param name="FieldName">文件存储字段</param>
		/// <param name="FileName">文件名称</param>
		/// <param name="Objid">数据表ID</param>
		/// <param name="UserName">用户名</param>
		/// <param name="MydsByte">数据表字节流</param>
		/// <param name="err">返回值：错误信息</param>
		/// <returns>返回文件信息</returns>
		public static string MIDETOR_SYS_DBStreamToFile(string TableName,string FieldName,string FileName,int Objid,string UserName,byte[] MydsByte,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(_serverurl)) return null;

			return myPubdata.MIDETOR_SYS_DBStreamToFile(TableName,FieldName,FileName,Objid,UserName,MydsByte,out err);
		}
		/// <summary>
		/// MIDETOR_SYS_ExeWTSelectSQLOutCHKDS 是虚拟查询接口
		/// </summary>
		/// <param name="Objname">查询模块名称</param>
		/// <param name="TaskID">任务ID</param>
		/// <param name="Param">参数化查询参数，参数之间用'[##]'进行分割，如：[objid]'[##]'name'</param>
		/// <param name="UserName">用户名</param>
		/// <param name="updata">用于上查传递虚拟数据集</param>
		/// <param name="err">返回值：错误信息</param>
		/// <returns>下行数据集</returns>
		public static DataSet MIDETOR_SYS_ExeWTSelectSQLOutCHKDS(string Objname,int TaskID,string Param,string UserName,DataSet updata,out string err)
		{

			err="";
			if(string.IsNullOrEmpty(_serverurl)) return null;

			if(string.IsNullOrEmpty(Objname)) return null;
			byte[] mydsbyte = null;
			// The upload dataset is compressed to bytes first. A null dataset is sent as null.
			if(updata!=null)
				mydsbyte=MIDETORPublic.DataCtrl.ZipDataset(updata);

			// Param is passed through unchanged; no WFPIP pair is appended here.
			return myPubdata.MIDETOR_SYS_ExeWTSelectSQLOut( Objname, TaskID,Param, UserName, mydsbyte, out err);

		}
		/// <summary>
		/// MIDETOR_SYS_ModelToFile 是模型文件转储接口
		/// </summary>
		/// <param name="ModelFileName">模型文件名称</param>
		/// <param name="TableName">表名称</param>
		/// <param name="FieldName">文件存储字段</param>
		/// <param name="FileName">文件名称</param>
		/// <param name="Objid">数据表ID</param>
		/// <param name="UserName">用户名</param>
		/// <param name="MydsByte">数据表字节流</param>
		/// <param name="err">返回值：错误信息</param>
		/// <returns></returns>
		public static string MIDETOR_SYS_ModelToFile(string ModelFileName,string TableName,string FieldName,string FileName,int Objid,string UserName,byte[] MydsByte,out string err)
		{
			err="";
			if(string.IsNullOrEmpty(_serverurl)) return null;

			return myPubdata.MIDETOR_SYS_ModelToFile(ModelFileName,TableName,FieldName,FileName,Objid,UserName,MydsByte,out err);
		}
		/// <summary>
		/// MIDETOR_SYS_WFInport 是工作流平台作业单导入接口
		/// </summary>
		/// <param name="dsdata">上传数据流</param>
		/// <param name="username">用户名</param>
		/// <param name="err">返回值：错误信息</param>
		/// <returns>返回数据集对象</returns>
		public static DataSet MIDETOR_SYS_WFInport(byte[] dsdata,string username,out string err)
		{
			err="";
			// Only dsdata is checked, not the server URL. Calling before setServerUrl throws
			// NullReferenceException.
			if(dsdata==null) return null;

			return myPubdata.MIDETOR_SYS_WFInport(dsdata,username,out err);
		}
		/// <summary>
		/// 终止WS连接
		/// </summary>
		public static  void Abort()
		{
			// Does nothing when no static channel has been created.
			if(myPubdata!=null)
				myPubdata.Abort();
		}

        public static void  Dispose()
        {
            if (myPubdata != null)
                myPubdata.Dispose();
        }

        /// <summary>
        /// Shared message text for network timeouts, starting with a line break so it can follow
        /// another message.
        /// </summary>
        public static string netError = "\r\n网络连接超时，请尝试如下操作：\r\n  1、重试此操作或重新登录后再试。"
            + "\r\n  2、若反复重试还无法解决请联系您的网络管理人员检查内网情况。"
            + "\r\n  3、也可联系技术人员协助您解决网络问题。";
	}
}

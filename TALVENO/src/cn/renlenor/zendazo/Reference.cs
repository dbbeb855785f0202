namespace TALVENO.cn.renlenor.zendazo {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MIDETOR_SYS_DownloadCompletedEventHandler(object sender, MIDETOR_SYS_DownloadCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MIDETOR_SYS_DownloadCHKCompletedEventHandler(object sender, MIDETOR_SYS_DownloadCHKCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MIDETOR_SYS_BuildExcelCHKCompletedEventHandler(object sender, MIDETOR_SYS_BuildExcelCHKCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MIDETOR_SYS_DBStreamToFileCHKCompletedEventHandler(object sender, MIDETOR_SYS_DBStreamToFileCHKCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MIDETOR_SYS_ExeWTDeleteSQLDSCompletedEventHandler(object sender, MIDETOR_SYS_ExeWTDeleteSQLDSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MIDETOR_SYS_ExeWTDeleteSQLCHKCompletedEventHandler(object sender, MIDETOR_SYS_ExeWTDeleteSQLCHKCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MIDETOR_SYS_ExeWTInsertSQLDSCompletedEventHandler(object sender, MIDETOR_SYS_ExeWTInsertSQLDSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MIDETOR_SYS_ExeWTInsertSQLCHKCompletedEventHandler(object sender, MIDETOR_SYS_ExeWTInsertSQLCHKCompletedEventArgs e);
}

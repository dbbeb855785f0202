namespace WFPCSBase.localhost {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WFPWS_DataSourceSoap", Namespace="http://midetor.example/")]
    public class WFPWS_DataSource : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_BytesSQLOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_WTExecSQLSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_BuildExcelSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_SaveRecordStreamSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_GetRecordStreamSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLOutSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLOutDSSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTRunSQLSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTDPSSQLSEOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_CheckUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback internal_carryOperationCompleted;
        
        private System.Threading.SendOrPostCallback internal_ipOperationCompleted;
        
        private System.Threading.SendOrPostCallback demostringOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTInsertSQLDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTInsertSQLCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTUpdateSQLDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTUpdateSQLCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTDeleteSQLDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTDeleteSQLCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_BuildExcelCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_SaveRecordStreamCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_GetRecordStreamCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_UploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_UploadNZCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_UploadCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_DownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_DownloadNZCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_DownloadCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_FileToDBStreamCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_DBStreamToFileCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ModelToFileCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLOutCHKDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTRunSQLOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLOutOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLOutCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_WFInportOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTDPSSQLOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public WFPWS_DataSource() {
            this.Url = global::WFPCSBase.Properties.Settings.Default.WFPCSBase_localhost_WFPWS_DataSource;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event MIDETOR_SYS_BytesSQLCompletedEventHandler MIDETOR_SYS_BytesSQLCompleted;
        
        public event MIDETOR_SYS_WTExecSQLSECompletedEventHandler MIDETOR_SYS_WTExecSQLSECompleted;
        
        public event MIDETOR_SYS_BuildExcelSECompletedEventHandler MIDETOR_SYS_BuildExcelSECompleted;
        
        public event MIDETOR_SYS_SaveRecordStreamSECompletedEventHandler MIDETOR_SYS_SaveRecordStreamSECompleted;
        
        public event MIDETOR_SYS_GetRecordStreamSECompletedEventHandler MIDETOR_SYS_GetRecordStreamSECompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLOutSECompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLOutSECompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLOutDSSECompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLOutDSSECompleted;
        
        public event MIDETOR_SYS_ExeWTRunSQLSECompletedEventHandler MIDETOR_SYS_ExeWTRunSQLSECompleted;
        
        public event MIDETOR_SYS_ExeWTDPSSQLSECompletedEventHandler MIDETOR_SYS_ExeWTDPSSQLSECompleted;
        
        public event MIDETOR_SYS_CheckUserCompletedEventHandler MIDETOR_SYS_CheckUserCompleted;
        
        public event internal_carryCompletedEventHandler internal_carryCompleted;
        
        public event internal_ipCompletedEventHandler internal_ipCompleted;
        
        public event demostringCompletedEventHandler demostringCompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLCHKCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLCHKCompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLDSCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLDSCompleted;
        
        public event MIDETOR_SYS_ExeWTInsertSQLDSCompletedEventHandler MIDETOR_SYS_ExeWTInsertSQLDSCompleted;
        
        public event MIDETOR_SYS_ExeWTInsertSQLCHKCompletedEventHandler MIDETOR_SYS_ExeWTInsertSQLCHKCompleted;
        
        public event MIDETOR_SYS_ExeWTUpdateSQLDSCompletedEventHandler MIDETOR_SYS_ExeWTUpdateSQLDSCompleted;
        
        public event MIDETOR_SYS_ExeWTUpdateSQLCHKCompletedEventHandler MIDETOR_SYS_ExeWTUpdateSQLCHKCompleted;
        
        public event MIDETOR_SYS_ExeWTDeleteSQLDSCompletedEventHandler MIDETOR_SYS_ExeWTDeleteSQLDSCompleted;
        
        public event MIDETOR_SYS_ExeWTDeleteSQLCHKCompletedEventHandler MIDETOR_SYS_ExeWTDeleteSQLCHKCompleted;
        
        public event MIDETOR_SYS_BuildExcelCHKCompletedEventHandler MIDETOR_SYS_BuildExcelCHKCompleted;
        
        public event MIDETOR_SYS_SaveRecordStreamCHKCompletedEventHandler MIDETOR_SYS_SaveRecordStreamCHKCompleted;
        
        public event MIDETOR_SYS_GetRecordStreamCHKCompletedEventHandler MIDETOR_SYS_GetRecordStreamCHKCompleted;
        
        public event MIDETOR_SYS_UploadCompletedEventHandler MIDETOR_SYS_UploadCompleted;
        
        public event MIDETOR_SYS_UploadNZCHKCompletedEventHandler MIDETOR_SYS_UploadNZCHKCompleted;
        
        public event MIDETOR_SYS_UploadCHKCompletedEventHandler MIDETOR_SYS_UploadCHKCompleted;
        
        public event MIDETOR_SYS_DownloadCompletedEventHandler MIDETOR_SYS_DownloadCompleted;
        
        public event MIDETOR_SYS_DownloadNZCHKCompletedEventHandler MIDETOR_SYS_DownloadNZCHKCompleted;
        
        public event MIDETOR_SYS_DownloadCHKCompletedEventHandler MIDETOR_SYS_DownloadCHKCompleted;
        
        public event MIDETOR_SYS_FileToDBStreamCHKCompletedEventHandler MIDETOR_SYS_FileToDBStreamCHKCompleted;
        
        public event MIDETOR_SYS_DBStreamToFileCHKCompletedEventHandler MIDETOR_SYS_DBStreamToFileCHKCompleted;
        
        public event MIDETOR_SYS_ModelToFileCHKCompletedEventHandler MIDETOR_SYS_ModelToFileCHKCompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLOutCHKDSCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLOutCHKDSCompleted;
        
        public event MIDETOR_SYS_ExeWTRunSQLCompletedEventHandler MIDETOR_SYS_ExeWTRunSQLCompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLOutCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLOutCompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLOutCHKCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLOutCHKCompleted;
        
        public event MIDETOR_SYS_WFInportCompletedEventHandler MIDETOR_SYS_WFInportCompleted;
        
        public event MIDETOR_SYS_ExeWTDPSSQLCompletedEventHandler MIDETOR_SYS_ExeWTDPSSQLCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_BytesSQL", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_BytesSQL([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] argsBts) {
            object[] results = this.Invoke("MIDETOR_SYS_BytesSQL", new object[] {
                        argsBts});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_BytesSQLAsync(byte[] argsBts) {
            this.MIDETOR_SYS_BytesSQLAsync(argsBts, null);
        }
        
        public void MIDETOR_SYS_BytesSQLAsync(byte[] argsBts, object userState) {
            if ((this.MIDETOR_SYS_BytesSQLOperationCompleted == null)) {
                this.MIDETOR_SYS_BytesSQLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_BytesSQLOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_BytesSQL", new object[] {
                        argsBts}, this.MIDETOR_SYS_BytesSQLOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_BytesSQLOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_BytesSQLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_BytesSQLCompleted(this, new MIDETOR_SYS_BytesSQLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_WTExecSQLSE", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_WTExecSQLSE(int EType, string EObjname, int TaskID, string EParam, string EUserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_WTExecSQLSE", new object[] {
                        EType,
                        EObjname,
                        TaskID,
                        EParam,
                        EUserName,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_WTExecSQLSEAsync(int EType, string EObjname, int TaskID, string EParam, string EUserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_WTExecSQLSEAsync(EType, EObjname, TaskID, EParam, EUserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_WTExecSQLSEAsync(int EType, string EObjname, int TaskID, string EParam, string EUserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_WTExecSQLSEOperationCompleted == null)) {
                this.MIDETOR_SYS_WTExecSQLSEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_WTExecSQLSEOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_WTExecSQLSE", new object[] {
                        EType,
                        EObjname,
                        TaskID,
                        EParam,
                        EUserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_WTExecSQLSEOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_WTExecSQLSEOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_WTExecSQLSECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_WTExecSQLSECompleted(this, new MIDETOR_SYS_WTExecSQLSECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_BuildExcelSE", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MIDETOR_SYS_BuildExcelSE(int WorkAppID, string EFilePath, string EFileName, System.Data.DataSet DS, string EUserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_BuildExcelSE", new object[] {
                        WorkAppID,
                        EFilePath,
                        EFileName,
                        DS,
                        EUserName,
                        encryptKey1,
                        encryptKey2});
            return ((bool)(results[0]));
        }
        
        public void MIDETOR_SYS_BuildExcelSEAsync(int WorkAppID, string EFilePath, string EFileName, System.Data.DataSet DS, string EUserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_BuildExcelSEAsync(WorkAppID, EFilePath, EFileName, DS, EUserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_BuildExcelSEAsync(int WorkAppID, string EFilePath, string EFileName, System.Data.DataSet DS, string EUserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_BuildExcelSEOperationCompleted == null)) {
                this.MIDETOR_SYS_BuildExcelSEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_BuildExcelSEOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_BuildExcelSE", new object[] {
                        WorkAppID,
                        EFilePath,
                        EFileName,
                        DS,
                        EUserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_BuildExcelSEOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_BuildExcelSEOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_BuildExcelSECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_BuildExcelSECompleted(this, new MIDETOR_SYS_BuildExcelSECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_SaveRecordStreamSE", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MIDETOR_SYS_SaveRecordStreamSE(string EUserName, int TaskID, string EWorktable, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] MydsByte, string encryptKey1, string encryptKey2) {
            this.Invoke("MIDETOR_SYS_SaveRecordStreamSE", new object[] {
                        EUserName,
                        TaskID,
                        EWorktable,
                        MydsByte,
                        encryptKey1,
                        encryptKey2});
        }
        
        public void MIDETOR_SYS_SaveRecordStreamSEAsync(string EUserName, int TaskID, string EWorktable, byte[] MydsByte, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_SaveRecordStreamSEAsync(EUserName, TaskID, EWorktable, MydsByte, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_SaveRecordStreamSEAsync(string EUserName, int TaskID, string EWorktable, byte[] MydsByte, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_SaveRecordStreamSEOperationCompleted == null)) {
                this.MIDETOR_SYS_SaveRecordStreamSEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_SaveRecordStreamSEOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_SaveRecordStreamSE", new object[] {
                        EUserName,
                        TaskID,
                        EWorktable,
                        MydsByte,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_SaveRecordStreamSEOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_SaveRecordStreamSEOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_SaveRecordStreamSECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_SaveRecordStreamSECompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_GetRecordStreamSE", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_GetRecordStreamSE(int TaskID, string EWorkTable, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_GetRecordStreamSE", new object[] {
                        TaskID,
                        EWorkTable,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_GetRecordStreamSEAsync(int TaskID, string EWorkTable, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_GetRecordStreamSEAsync(TaskID, EWorkTable, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_GetRecordStreamSEAsync(int TaskID, string EWorkTable, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_GetRecordStreamSEOperationCompleted == null)) {
                this.MIDETOR_SYS_GetRecordStreamSEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_GetRecordStreamSEOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_GetRecordStreamSE", new object[] {
                        TaskID,
                        EWorkTable,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_GetRecordStreamSEOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_GetRecordStreamSEOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_GetRecordStreamSECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_GetRecordStreamSECompleted(this, new MIDETOR_SYS_GetRecordStreamSECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTSelectSQLOutSE", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_ExeWTSelectSQLOutSE(string EObjname, int TaskID, string EParam, string EUserName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] updata, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTSelectSQLOutSE", new object[] {
                        EObjname,
                        TaskID,
                        EParam,
                        EUserName,
                        updata,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutSEAsync(string EObjname, int TaskID, string EParam, string EUserName, byte[] updata, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTSelectSQLOutSEAsync(EObjname, TaskID, EParam, EUserName, updata, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutSEAsync(string EObjname, int TaskID, string EParam, string EUserName, byte[] updata, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutSEOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTSelectSQLOutSEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTSelectSQLOutSEOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTSelectSQLOutSE", new object[] {
                        EObjname,
                        TaskID,
                        EParam,
                        EUserName,
                        updata,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTSelectSQLOutSEOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTSelectSQLOutSEOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutSECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTSelectSQLOutSECompleted(this, new MIDETOR_SYS_ExeWTSelectSQLOutSECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTSelectSQLOutDSSE", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet MIDETOR_SYS_ExeWTSelectSQLOutDSSE(string EObjname, int TaskID, string EParam, string EUserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTSelectSQLOutDSSE", new object[] {
                        EObjname,
                        TaskID,
                        EParam,
                        EUserName,
                        updata,
                        encryptKey1,
                        encryptKey2});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutDSSEAsync(string EObjname, int TaskID, string EParam, string EUserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTSelectSQLOutDSSEAsync(EObjname, TaskID, EParam, EUserName, updata, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutDSSEAsync(string EObjname, int TaskID, string EParam, string EUserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutDSSEOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTSelectSQLOutDSSEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTSelectSQLOutDSSEOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTSelectSQLOutDSSE", new object[] {
                        EObjname,
                        TaskID,
                        EParam,
                        EUserName,
                        updata,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTSelectSQLOutDSSEOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTSelectSQLOutDSSEOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutDSSECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTSelectSQLOutDSSECompleted(this, new MIDETOR_SYS_ExeWTSelectSQLOutDSSECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTRunSQLSE", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_ExeWTRunSQLSE(string SqlType, string Param, string EWordKey1, string EWordKey2, string EWordKey3, string EUserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTRunSQLSE", new object[] {
                        SqlType,
                        Param,
                        EWordKey1,
                        EWordKey2,
                        EWordKey3,
                        EUserName,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTRunSQLSEAsync(string SqlType, string Param, string EWordKey1, string EWordKey2, string EWordKey3, string EUserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTRunSQLSEAsync(SqlType, Param, EWordKey1, EWordKey2, EWordKey3, EUserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTRunSQLSEAsync(string SqlType, string Param, string EWordKey1, string EWordKey2, string EWordKey3, string EUserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTRunSQLSEOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTRunSQLSEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTRunSQLSEOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTRunSQLSE", new object[] {
                        SqlType,
                        Param,
                        EWordKey1,
                        EWordKey2,
                        EWordKey3,
                        EUserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTRunSQLSEOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTRunSQLSEOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTRunSQLSECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTRunSQLSECompleted(this, new MIDETOR_SYS_ExeWTRunSQLSECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTDPSSQLSE", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet MIDETOR_SYS_ExeWTDPSSQLSE(string EObjname, string EParam, string EUserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2, int nettype) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTDPSSQLSE", new object[] {
                        EObjname,
                        EParam,
                        EUserName,
                        updata,
                        encryptKey1,
                        encryptKey2,
                        nettype});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTDPSSQLSEAsync(string EObjname, string EParam, string EUserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2, int nettype) {
            this.MIDETOR_SYS_ExeWTDPSSQLSEAsync(EObjname, EParam, EUserName, updata, encryptKey1, encryptKey2, nettype, null);
        }
        
        public void MIDETOR_SYS_ExeWTDPSSQLSEAsync(string EObjname, string EParam, string EUserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2, int nettype, object userState) {
            if ((this.MIDETOR_SYS_ExeWTDPSSQLSEOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTDPSSQLSEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTDPSSQLSEOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTDPSSQLSE", new object[] {
                        EObjname,
                        EParam,
                        EUserName,
                        updata,
                        encryptKey1,
                        encryptKey2,
                        nettype}, this.MIDETOR_SYS_ExeWTDPSSQLSEOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTDPSSQLSEOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTDPSSQLSECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTDPSSQLSECompleted(this, new MIDETOR_SYS_ExeWTDPSSQLSECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_CheckUser", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_CheckUser(string Nname, string Nkey1, string Nkey2, string Nkey3, string Nparam, string sign) {
            object[] results = this.Invoke("MIDETOR_SYS_CheckUser", new object[] {
                        Nname,
                        Nkey1,
                        Nkey2,
                        Nkey3,
                        Nparam,
                        sign});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_CheckUserAsync(string Nname, string Nkey1, string Nkey2, string Nkey3, string Nparam, string sign) {
            this.MIDETOR_SYS_CheckUserAsync(Nname, Nkey1, Nkey2, Nkey3, Nparam, sign, null);
        }
        
        public void MIDETOR_SYS_CheckUserAsync(string Nname, string Nkey1, string Nkey2, string Nkey3, string Nparam, string sign, object userState) {
            if ((this.MIDETOR_SYS_CheckUserOperationCompleted == null)) {
                this.MIDETOR_SYS_CheckUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_CheckUserOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_CheckUser", new object[] {
                        Nname,
                        Nkey1,
                        Nkey2,
                        Nkey3,
                        Nparam,
                        sign}, this.MIDETOR_SYS_CheckUserOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_CheckUserOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_CheckUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_CheckUserCompleted(this, new MIDETOR_SYS_CheckUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/internal_carry", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] internal_carry(string key1, string key2, string key3, string key4) {
            object[] results = this.Invoke("internal_carry", new object[] {
                        key1,
                        key2,
                        key3,
                        key4});
            return ((byte[])(results[0]));
        }
        
        public void internal_carryAsync(string key1, string key2, string key3, string key4) {
            this.internal_carryAsync(key1, key2, key3, key4, null);
        }
        
        public void internal_carryAsync(string key1, string key2, string key3, string key4, object userState) {
            if ((this.internal_carryOperationCompleted == null)) {
                this.internal_carryOperationCompleted = new System.Threading.SendOrPostCallback(this.Oninternal_carryOperationCompleted);
            }
            this.InvokeAsync("internal_carry", new object[] {
                        key1,
                        key2,
                        key3,
                        key4}, this.internal_carryOperationCompleted, userState);
        }
        
        private void Oninternal_carryOperationCompleted(object arg) {
            if ((this.internal_carryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.internal_carryCompleted(this, new internal_carryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/internal_ip", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string internal_ip(int key1) {
            object[] results = this.Invoke("internal_ip", new object[] {
                        key1});
            return ((string)(results[0]));
        }
        
        public void internal_ipAsync(int key1) {
            this.internal_ipAsync(key1, null);
        }
        
        public void internal_ipAsync(int key1, object userState) {
            if ((this.internal_ipOperationCompleted == null)) {
                this.internal_ipOperationCompleted = new System.Threading.SendOrPostCallback(this.Oninternal_ipOperationCompleted);
            }
            this.InvokeAsync("internal_ip", new object[] {
                        key1}, this.internal_ipOperationCompleted, userState);
        }
        
        private void Oninternal_ipOperationCompleted(object arg) {
            if ((this.internal_ipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.internal_ipCompleted(this, new internal_ipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://midetor.example/demostring", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public string demostring(string key1) {
            object[] results = this.Invoke("demostring", new object[] {
                        key1});
            return ((string)(results[0]));
        }
        
        public void demostringAsync(string key1) {
            this.demostringAsync(key1, null);
        }
        
        public void demostringAsync(string key1, object userState) {
            if ((this.demostringOperationCompleted == null)) {
                this.demostringOperationCompleted = new System.Threading.SendOrPostCallback(this.OndemostringOperationCompleted);
            }
            this.InvokeAsync("demostring", new object[] {
                        key1}, this.demostringOperationCompleted, userState);
        }
        
        private void OndemostringOperationCompleted(object arg) {
            if ((this.demostringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.demostringCompleted(this, new demostringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTSelectSQLCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_ExeWTSelectSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTSelectSQLCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLCHKAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTSelectSQLCHKAsync(Objname, TaskID, Param, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLCHKAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTSelectSQLCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTSelectSQLCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTSelectSQLCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTSelectSQLCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTSelectSQLCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTSelectSQLCHKCompleted(this, new MIDETOR_SYS_ExeWTSelectSQLCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTSelectSQLDS", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet MIDETOR_SYS_ExeWTSelectSQLDS(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTSelectSQLDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLDSAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTSelectSQLDSAsync(Objname, TaskID, Param, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLDSAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLDSOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTSelectSQLDSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTSelectSQLDSOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTSelectSQLDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTSelectSQLDSOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTSelectSQLDSOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLDSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTSelectSQLDSCompleted(this, new MIDETOR_SYS_ExeWTSelectSQLDSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTInsertSQLDS", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet MIDETOR_SYS_ExeWTInsertSQLDS(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTInsertSQLDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTInsertSQLDSAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTInsertSQLDSAsync(Objname, TaskID, Param, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTInsertSQLDSAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTInsertSQLDSOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTInsertSQLDSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTInsertSQLDSOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTInsertSQLDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTInsertSQLDSOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTInsertSQLDSOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTInsertSQLDSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTInsertSQLDSCompleted(this, new MIDETOR_SYS_ExeWTInsertSQLDSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTInsertSQLCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_ExeWTInsertSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTInsertSQLCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTInsertSQLCHKAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTInsertSQLCHKAsync(Objname, TaskID, Param, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTInsertSQLCHKAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTInsertSQLCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTInsertSQLCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTInsertSQLCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTInsertSQLCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTInsertSQLCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTInsertSQLCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTInsertSQLCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTInsertSQLCHKCompleted(this, new MIDETOR_SYS_ExeWTInsertSQLCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTUpdateSQLDS", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet MIDETOR_SYS_ExeWTUpdateSQLDS(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTUpdateSQLDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTUpdateSQLDSAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTUpdateSQLDSAsync(Objname, TaskID, Param, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTUpdateSQLDSAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTUpdateSQLDSOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTUpdateSQLDSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTUpdateSQLDSOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTUpdateSQLDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTUpdateSQLDSOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTUpdateSQLDSOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTUpdateSQLDSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTUpdateSQLDSCompleted(this, new MIDETOR_SYS_ExeWTUpdateSQLDSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTUpdateSQLCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_ExeWTUpdateSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTUpdateSQLCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTUpdateSQLCHKAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTUpdateSQLCHKAsync(Objname, TaskID, Param, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTUpdateSQLCHKAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTUpdateSQLCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTUpdateSQLCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTUpdateSQLCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTUpdateSQLCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTUpdateSQLCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTUpdateSQLCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTUpdateSQLCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTUpdateSQLCHKCompleted(this, new MIDETOR_SYS_ExeWTUpdateSQLCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTDeleteSQLDS", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet MIDETOR_SYS_ExeWTDeleteSQLDS(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTDeleteSQLDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTDeleteSQLDSAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTDeleteSQLDSAsync(Objname, TaskID, Param, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTDeleteSQLDSAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTDeleteSQLDSOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTDeleteSQLDSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTDeleteSQLDSOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTDeleteSQLDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTDeleteSQLDSOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTDeleteSQLDSOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTDeleteSQLDSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTDeleteSQLDSCompleted(this, new MIDETOR_SYS_ExeWTDeleteSQLDSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTDeleteSQLCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_ExeWTDeleteSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTDeleteSQLCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTDeleteSQLCHKAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTDeleteSQLCHKAsync(Objname, TaskID, Param, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTDeleteSQLCHKAsync(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTDeleteSQLCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTDeleteSQLCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTDeleteSQLCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTDeleteSQLCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTDeleteSQLCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTDeleteSQLCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTDeleteSQLCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTDeleteSQLCHKCompleted(this, new MIDETOR_SYS_ExeWTDeleteSQLCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_BuildExcelCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MIDETOR_SYS_BuildExcelCHK(int WorkAppID, string FilePath, string FileName, System.Data.DataSet DS, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_BuildExcelCHK", new object[] {
                        WorkAppID,
                        FilePath,
                        FileName,
                        DS,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((bool)(results[0]));
        }
        
        public void MIDETOR_SYS_BuildExcelCHKAsync(int WorkAppID, string FilePath, string FileName, System.Data.DataSet DS, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_BuildExcelCHKAsync(WorkAppID, FilePath, FileName, DS, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_BuildExcelCHKAsync(int WorkAppID, string FilePath, string FileName, System.Data.DataSet DS, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_BuildExcelCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_BuildExcelCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_BuildExcelCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_BuildExcelCHK", new object[] {
                        WorkAppID,
                        FilePath,
                        FileName,
                        DS,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_BuildExcelCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_BuildExcelCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_BuildExcelCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_BuildExcelCHKCompleted(this, new MIDETOR_SYS_BuildExcelCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_SaveRecordStreamCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MIDETOR_SYS_SaveRecordStreamCHK(string UserName, int TaskID, string Worktable, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] MydsByte, string encryptKey1, string encryptKey2) {
            this.Invoke("MIDETOR_SYS_SaveRecordStreamCHK", new object[] {
                        UserName,
                        TaskID,
                        Worktable,
                        MydsByte,
                        encryptKey1,
                        encryptKey2});
        }
        
        public void MIDETOR_SYS_SaveRecordStreamCHKAsync(string UserName, int TaskID, string Worktable, byte[] MydsByte, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_SaveRecordStreamCHKAsync(UserName, TaskID, Worktable, MydsByte, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_SaveRecordStreamCHKAsync(string UserName, int TaskID, string Worktable, byte[] MydsByte, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_SaveRecordStreamCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_SaveRecordStreamCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_SaveRecordStreamCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_SaveRecordStreamCHK", new object[] {
                        UserName,
                        TaskID,
                        Worktable,
                        MydsByte,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_SaveRecordStreamCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_SaveRecordStreamCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_SaveRecordStreamCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_SaveRecordStreamCHKCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_GetRecordStreamCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_GetRecordStreamCHK(int TaskID, string WorkTable, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_GetRecordStreamCHK", new object[] {
                        TaskID,
                        WorkTable,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_GetRecordStreamCHKAsync(int TaskID, string WorkTable, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_GetRecordStreamCHKAsync(TaskID, WorkTable, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_GetRecordStreamCHKAsync(int TaskID, string WorkTable, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_GetRecordStreamCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_GetRecordStreamCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_GetRecordStreamCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_GetRecordStreamCHK", new object[] {
                        TaskID,
                        WorkTable,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_GetRecordStreamCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_GetRecordStreamCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_GetRecordStreamCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_GetRecordStreamCHKCompleted(this, new MIDETOR_SYS_GetRecordStreamCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_Upload", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MIDETOR_SYS_Upload([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ZipFileStream, string FileName, string FileExt) {
            object[] results = this.Invoke("MIDETOR_SYS_Upload", new object[] {
                        ZipFileStream,
                        FileName,
                        FileExt});
            return ((string)(results[0]));
        }
        
        public void MIDETOR_SYS_UploadAsync(byte[] ZipFileStream, string FileName, string FileExt) {
            this.MIDETOR_SYS_UploadAsync(ZipFileStream, FileName, FileExt, null);
        }
        
        public void MIDETOR_SYS_UploadAsync(byte[] ZipFileStream, string FileName, string FileExt, object userState) {
            if ((this.MIDETOR_SYS_UploadOperationCompleted == null)) {
                this.MIDETOR_SYS_UploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_UploadOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_Upload", new object[] {
                        ZipFileStream,
                        FileName,
                        FileExt}, this.MIDETOR_SYS_UploadOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_UploadOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_UploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_UploadCompleted(this, new MIDETOR_SYS_UploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_UploadNZCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MIDETOR_SYS_UploadNZCHK([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] FileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_UploadNZCHK", new object[] {
                        FileStream,
                        FileName,
                        FileExt,
                        encryptKey1,
                        encryptKey2});
            return ((string)(results[0]));
        }
        
        public void MIDETOR_SYS_UploadNZCHKAsync(byte[] FileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_UploadNZCHKAsync(FileStream, FileName, FileExt, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_UploadNZCHKAsync(byte[] FileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_UploadNZCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_UploadNZCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_UploadNZCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_UploadNZCHK", new object[] {
                        FileStream,
                        FileName,
                        FileExt,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_UploadNZCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_UploadNZCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_UploadNZCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_UploadNZCHKCompleted(this, new MIDETOR_SYS_UploadNZCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_UploadCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MIDETOR_SYS_UploadCHK([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_UploadCHK", new object[] {
                        ZipFileStream,
                        FileName,
                        FileExt,
                        encryptKey1,
                        encryptKey2});
            return ((string)(results[0]));
        }
        
        public void MIDETOR_SYS_UploadCHKAsync(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_UploadCHKAsync(ZipFileStream, FileName, FileExt, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_UploadCHKAsync(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_UploadCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_UploadCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_UploadCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_UploadCHK", new object[] {
                        ZipFileStream,
                        FileName,
                        FileExt,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_UploadCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_UploadCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_UploadCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_UploadCHKCompleted(this, new MIDETOR_SYS_UploadCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_Download", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_Download(string FileName) {
            object[] results = this.Invoke("MIDETOR_SYS_Download", new object[] {
                        FileName});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_DownloadAsync(string FileName) {
            this.MIDETOR_SYS_DownloadAsync(FileName, null);
        }
        
        public void MIDETOR_SYS_DownloadAsync(string FileName, object userState) {
            if ((this.MIDETOR_SYS_DownloadOperationCompleted == null)) {
                this.MIDETOR_SYS_DownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_DownloadOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_Download", new object[] {
                        FileName}, this.MIDETOR_SYS_DownloadOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_DownloadOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_DownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_DownloadCompleted(this, new MIDETOR_SYS_DownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_DownloadNZCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_DownloadNZCHK(string FileName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_DownloadNZCHK", new object[] {
                        FileName,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_DownloadNZCHKAsync(string FileName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_DownloadNZCHKAsync(FileName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_DownloadNZCHKAsync(string FileName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_DownloadNZCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_DownloadNZCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_DownloadNZCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_DownloadNZCHK", new object[] {
                        FileName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_DownloadNZCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_DownloadNZCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_DownloadNZCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_DownloadNZCHKCompleted(this, new MIDETOR_SYS_DownloadNZCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_DownloadCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_DownloadCHK(string FileName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_DownloadCHK", new object[] {
                        FileName,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_DownloadCHKAsync(string FileName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_DownloadCHKAsync(FileName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_DownloadCHKAsync(string FileName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_DownloadCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_DownloadCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_DownloadCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_DownloadCHK", new object[] {
                        FileName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_DownloadCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_DownloadCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_DownloadCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_DownloadCHKCompleted(this, new MIDETOR_SYS_DownloadCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_FileToDBStreamCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MIDETOR_SYS_FileToDBStreamCHK(string FileName, string TableName, string FieldName, int Objid, string UserName, string encryptKey1, string encryptKey2) {
            this.Invoke("MIDETOR_SYS_FileToDBStreamCHK", new object[] {
                        FileName,
                        TableName,
                        FieldName,
                        Objid,
                        UserName,
                        encryptKey1,
                        encryptKey2});
        }
        
        public void MIDETOR_SYS_FileToDBStreamCHKAsync(string FileName, string TableName, string FieldName, int Objid, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_FileToDBStreamCHKAsync(FileName, TableName, FieldName, Objid, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_FileToDBStreamCHKAsync(string FileName, string TableName, string FieldName, int Objid, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_FileToDBStreamCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_FileToDBStreamCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_FileToDBStreamCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_FileToDBStreamCHK", new object[] {
                        FileName,
                        TableName,
                        FieldName,
                        Objid,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_FileToDBStreamCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_FileToDBStreamCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_FileToDBStreamCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_FileToDBStreamCHKCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_DBStreamToFileCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MIDETOR_SYS_DBStreamToFileCHK(string TableName, string FieldName, string FileName, int Objid, string UserName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] MydsByte, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_DBStreamToFileCHK", new object[] {
                        TableName,
                        FieldName,
                        FileName,
                        Objid,
                        UserName,
                        MydsByte,
                        encryptKey1,
                        encryptKey2});
            return ((string)(results[0]));
        }
        
        public void MIDETOR_SYS_DBStreamToFileCHKAsync(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_DBStreamToFileCHKAsync(TableName, FieldName, FileName, Objid, UserName, MydsByte, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_DBStreamToFileCHKAsync(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_DBStreamToFileCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_DBStreamToFileCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_DBStreamToFileCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_DBStreamToFileCHK", new object[] {
                        TableName,
                        FieldName,
                        FileName,
                        Objid,
                        UserName,
                        MydsByte,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_DBStreamToFileCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_DBStreamToFileCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_DBStreamToFileCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_DBStreamToFileCHKCompleted(this, new MIDETOR_SYS_DBStreamToFileCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ModelToFileCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MIDETOR_SYS_ModelToFileCHK(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] MydsByte, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ModelToFileCHK", new object[] {
                        ModelFileName,
                        TableName,
                        FieldName,
                        FileName,
                        Objid,
                        UserName,
                        MydsByte,
                        encryptKey1,
                        encryptKey2});
            return ((string)(results[0]));
        }
        
        public void MIDETOR_SYS_ModelToFileCHKAsync(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ModelToFileCHKAsync(ModelFileName, TableName, FieldName, FileName, Objid, UserName, MydsByte, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ModelToFileCHKAsync(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ModelToFileCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_ModelToFileCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ModelToFileCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ModelToFileCHK", new object[] {
                        ModelFileName,
                        TableName,
                        FieldName,
                        FileName,
                        Objid,
                        UserName,
                        MydsByte,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ModelToFileCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ModelToFileCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ModelToFileCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ModelToFileCHKCompleted(this, new MIDETOR_SYS_ModelToFileCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTSelectSQLOutCHKDS", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet MIDETOR_SYS_ExeWTSelectSQLOutCHKDS(string Objname, int TaskID, string Param, string UserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTSelectSQLOutCHKDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        updata,
                        encryptKey1,
                        encryptKey2});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutCHKDSAsync(string Objname, int TaskID, string Param, string UserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTSelectSQLOutCHKDSAsync(Objname, TaskID, Param, UserName, updata, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutCHKDSAsync(string Objname, int TaskID, string Param, string UserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutCHKDSOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTSelectSQLOutCHKDSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTSelectSQLOutCHKDSOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTSelectSQLOutCHKDS", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        updata,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTSelectSQLOutCHKDSOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTSelectSQLOutCHKDSOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutCHKDSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTSelectSQLOutCHKDSCompleted(this, new MIDETOR_SYS_ExeWTSelectSQLOutCHKDSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTRunSQL", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_ExeWTRunSQL(string SqlType, string Param, string WordKey1, string WordKey2, string WordKey3, string UserName, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTRunSQL", new object[] {
                        SqlType,
                        Param,
                        WordKey1,
                        WordKey2,
                        WordKey3,
                        UserName,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTRunSQLAsync(string SqlType, string Param, string WordKey1, string WordKey2, string WordKey3, string UserName, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTRunSQLAsync(SqlType, Param, WordKey1, WordKey2, WordKey3, UserName, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTRunSQLAsync(string SqlType, string Param, string WordKey1, string WordKey2, string WordKey3, string UserName, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTRunSQLOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTRunSQLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTRunSQLOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTRunSQL", new object[] {
                        SqlType,
                        Param,
                        WordKey1,
                        WordKey2,
                        WordKey3,
                        UserName,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTRunSQLOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTRunSQLOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTRunSQLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTRunSQLCompleted(this, new MIDETOR_SYS_ExeWTRunSQLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTSelectSQLOut", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] updata) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTSelectSQLOut", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        updata});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutAsync(string Objname, int TaskID, string Param, string UserName, byte[] updata) {
            this.MIDETOR_SYS_ExeWTSelectSQLOutAsync(Objname, TaskID, Param, UserName, updata, null);
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutAsync(string Objname, int TaskID, string Param, string UserName, byte[] updata, object userState) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTSelectSQLOutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTSelectSQLOutOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTSelectSQLOut", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        updata}, this.MIDETOR_SYS_ExeWTSelectSQLOutOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTSelectSQLOutOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTSelectSQLOutCompleted(this, new MIDETOR_SYS_ExeWTSelectSQLOutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTSelectSQLOutCHK", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_ExeWTSelectSQLOutCHK(string Objname, int TaskID, string Param, string UserName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] updata, string encryptKey1, string encryptKey2) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTSelectSQLOutCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        updata,
                        encryptKey1,
                        encryptKey2});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutCHKAsync(string Objname, int TaskID, string Param, string UserName, byte[] updata, string encryptKey1, string encryptKey2) {
            this.MIDETOR_SYS_ExeWTSelectSQLOutCHKAsync(Objname, TaskID, Param, UserName, updata, encryptKey1, encryptKey2, null);
        }
        
        public void MIDETOR_SYS_ExeWTSelectSQLOutCHKAsync(string Objname, int TaskID, string Param, string UserName, byte[] updata, string encryptKey1, string encryptKey2, object userState) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutCHKOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTSelectSQLOutCHKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTSelectSQLOutCHKOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTSelectSQLOutCHK", new object[] {
                        Objname,
                        TaskID,
                        Param,
                        UserName,
                        updata,
                        encryptKey1,
                        encryptKey2}, this.MIDETOR_SYS_ExeWTSelectSQLOutCHKOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTSelectSQLOutCHKOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTSelectSQLOutCHKCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTSelectSQLOutCHKCompleted(this, new MIDETOR_SYS_ExeWTSelectSQLOutCHKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_WFInport", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] MIDETOR_SYS_WFInport([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Bakdata, string UserName, string encrypt, string strkey) {
            object[] results = this.Invoke("MIDETOR_SYS_WFInport", new object[] {
                        Bakdata,
                        UserName,
                        encrypt,
                        strkey});
            return ((byte[])(results[0]));
        }
        
        public void MIDETOR_SYS_WFInportAsync(byte[] Bakdata, string UserName, string encrypt, string strkey) {
            this.MIDETOR_SYS_WFInportAsync(Bakdata, UserName, encrypt, strkey, null);
        }
        
        public void MIDETOR_SYS_WFInportAsync(byte[] Bakdata, string UserName, string encrypt, string strkey, object userState) {
            if ((this.MIDETOR_SYS_WFInportOperationCompleted == null)) {
                this.MIDETOR_SYS_WFInportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_WFInportOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_WFInport", new object[] {
                        Bakdata,
                        UserName,
                        encrypt,
                        strkey}, this.MIDETOR_SYS_WFInportOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_WFInportOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_WFInportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_WFInportCompleted(this, new MIDETOR_SYS_WFInportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://midetor.example/MIDETOR_SYS_ExeWTDPSSQL", RequestNamespace="http://midetor.example/", ResponseNamespace="http://midetor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet MIDETOR_SYS_ExeWTDPSSQL(string Objname, string Param, string UserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2, int nettype) {
            object[] results = this.Invoke("MIDETOR_SYS_ExeWTDPSSQL", new object[] {
                        Objname,
                        Param,
                        UserName,
                        updata,
                        encryptKey1,
                        encryptKey2,
                        nettype});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void MIDETOR_SYS_ExeWTDPSSQLAsync(string Objname, string Param, string UserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2, int nettype) {
            this.MIDETOR_SYS_ExeWTDPSSQLAsync(Objname, Param, UserName, updata, encryptKey1, encryptKey2, nettype, null);
        }
        
        public void MIDETOR_SYS_ExeWTDPSSQLAsync(string Objname, string Param, string UserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2, int nettype, object userState) {
            if ((this.MIDETOR_SYS_ExeWTDPSSQLOperationCompleted == null)) {
                this.MIDETOR_SYS_ExeWTDPSSQLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMIDETOR_SYS_ExeWTDPSSQLOperationCompleted);
            }
            this.InvokeAsync("MIDETOR_SYS_ExeWTDPSSQL", new object[] {
                        Objname,
                        Param,
                        UserName,
                        updata,
                        encryptKey1,
                        encryptKey2,
                        nettype}, this.MIDETOR_SYS_ExeWTDPSSQLOperationCompleted, userState);
        }
        
        private void OnMIDETOR_SYS_ExeWTDPSSQLOperationCompleted(object arg) {
            if ((this.MIDETOR_SYS_ExeWTDPSSQLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MIDETOR_SYS_ExeWTDPSSQLCompleted(this, new MIDETOR_SYS_ExeWTDPSSQLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

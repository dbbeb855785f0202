namespace TALVENO.cn.renlenor.zendazo {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WFPWS_DataSourceSoap", Namespace="http://edb.example/")]
    public class WFPWS_DataSource : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTDeleteSQLDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTDeleteSQLCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTUpdateSQLDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTUpdateSQLCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_BuildExcelCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTInsertSQLDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTInsertSQLCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_SaveRecordStreamCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_GetRecordStreamCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_UploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_UploadCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_DownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_DownloadCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_FileToDBStreamCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_DBStreamToFileCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ModelToFileCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLOutCHKDSOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTRunSQLOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLOutOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_ExeWTSelectSQLOutCHKOperationCompleted;
        
        private System.Threading.SendOrPostCallback MIDETOR_SYS_WFInportOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public WFPWS_DataSource() {
            this.Url = global::TALVENO.Properties.Settings.Default.TALVENO_cn_renlenor_edb_WFPWS_DataSource;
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
        
        public event MIDETOR_SYS_ExeWTSelectSQLCHKCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLCHKCompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLDSCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLDSCompleted;
        
        public event MIDETOR_SYS_ExeWTDeleteSQLDSCompletedEventHandler MIDETOR_SYS_ExeWTDeleteSQLDSCompleted;
        
        public event MIDETOR_SYS_ExeWTDeleteSQLCHKCompletedEventHandler MIDETOR_SYS_ExeWTDeleteSQLCHKCompleted;
        
        public event MIDETOR_SYS_ExeWTUpdateSQLDSCompletedEventHandler MIDETOR_SYS_ExeWTUpdateSQLDSCompleted;
        
        public event MIDETOR_SYS_ExeWTUpdateSQLCHKCompletedEventHandler MIDETOR_SYS_ExeWTUpdateSQLCHKCompleted;
        
        public event MIDETOR_SYS_BuildExcelCHKCompletedEventHandler MIDETOR_SYS_BuildExcelCHKCompleted;
        
        public event MIDETOR_SYS_ExeWTInsertSQLDSCompletedEventHandler MIDETOR_SYS_ExeWTInsertSQLDSCompleted;
        
        public event MIDETOR_SYS_ExeWTInsertSQLCHKCompletedEventHandler MIDETOR_SYS_ExeWTInsertSQLCHKCompleted;
        
        public event MIDETOR_SYS_SaveRecordStreamCHKCompletedEventHandler MIDETOR_SYS_SaveRecordStreamCHKCompleted;
        
        public event MIDETOR_SYS_GetRecordStreamCHKCompletedEventHandler MIDETOR_SYS_GetRecordStreamCHKCompleted;
        
        public event MIDETOR_SYS_UploadCompletedEventHandler MIDETOR_SYS_UploadCompleted;
        
        public event MIDETOR_SYS_UploadCHKCompletedEventHandler MIDETOR_SYS_UploadCHKCompleted;
        
        public event MIDETOR_SYS_DownloadCompletedEventHandler MIDETOR_SYS_DownloadCompleted;
        
        public event MIDETOR_SYS_DownloadCHKCompletedEventHandler MIDETOR_SYS_DownloadCHKCompleted;
        
        public event MIDETOR_SYS_FileToDBStreamCHKCompletedEventHandler MIDETOR_SYS_FileToDBStreamCHKCompleted;
        
        public event MIDETOR_SYS_DBStreamToFileCHKCompletedEventHandler MIDETOR_SYS_DBStreamToFileCHKCompleted;
        
        public event MIDETOR_SYS_ModelToFileCHKCompletedEventHandler MIDETOR_SYS_ModelToFileCHKCompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLOutCHKDSCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLOutCHKDSCompleted;
        
        public event MIDETOR_SYS_ExeWTRunSQLCompletedEventHandler MIDETOR_SYS_ExeWTRunSQLCompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLOutCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLOutCompleted;
        
        public event MIDETOR_SYS_ExeWTSelectSQLOutCHKCompletedEventHandler MIDETOR_SYS_ExeWTSelectSQLOutCHKCompleted;
        
        public event MIDETOR_SYS_WFInportCompletedEventHandler MIDETOR_SYS_WFInportCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTSelectSQLCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTSelectSQLDS", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTDeleteSQLDS", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTDeleteSQLCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTUpdateSQLDS", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTUpdateSQLCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_BuildExcelCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTInsertSQLDS", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTInsertSQLCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_SaveRecordStreamCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_GetRecordStreamCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_Upload", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_UploadCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_Download", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_DownloadCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_FileToDBStreamCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_DBStreamToFileCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ModelToFileCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTSelectSQLOutCHKDS", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTRunSQL", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTSelectSQLOut", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_ExeWTSelectSQLOutCHK", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://edb.example/MIDETOR_SYS_WFInport", RequestNamespace="http://edb.example/", ResponseNamespace="http://edb.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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

namespace kozszolgalati.OurServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class user_permissionSoapClient : System.ServiceModel.ClientBase<user_permissionSoap>, user_permissionSoap {
        public user_permissionSoapClient() {
        }
        
        public user_permissionSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public user_permissionSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public user_permissionSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public user_permissionSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool Fiz_Del_Aktivalkod_fiz_frissit() {
            return base.Channel.Fiz_Del_Aktivalkod_fiz_frissit();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.updFizetettEllenorzoResponse kozszolgalati.OurServices.user_permissionSoap.updFizetettEllenorzo(kozszolgalati.OurServices.updFizetettEllenorzoRequest request) {
            return base.Channel.updFizetettEllenorzo(request);
        }
        
        public string updFizetettEllenorzo(string ksh, decimal HashIndex, string Osszeg, string ugyfelid) {
            kozszolgalati.OurServices.updFizetettEllenorzoRequest inValue = new kozszolgalati.OurServices.updFizetettEllenorzoRequest();
            inValue.Body = new kozszolgalati.OurServices.updFizetettEllenorzoRequestBody();
            inValue.Body.ksh = ksh;
            inValue.Body.HashIndex = HashIndex;
            inValue.Body.Osszeg = Osszeg;
            inValue.Body.ugyfelid = ugyfelid;
            kozszolgalati.OurServices.updFizetettEllenorzoResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).updFizetettEllenorzo(inValue);
            return retVal.Body.updFizetettEllenorzoResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.FizetettAktivalasResponse kozszolgalati.OurServices.user_permissionSoap.FizetettAktivalas(kozszolgalati.OurServices.FizetettAktivalasRequest request) {
            return base.Channel.FizetettAktivalas(request);
        }
        
        public string FizetettAktivalas(string ksh, string osszeg) {
            kozszolgalati.OurServices.FizetettAktivalasRequest inValue = new kozszolgalati.OurServices.FizetettAktivalasRequest();
            inValue.Body = new kozszolgalati.OurServices.FizetettAktivalasRequestBody();
            inValue.Body.ksh = ksh;
            inValue.Body.osszeg = osszeg;
            kozszolgalati.OurServices.FizetettAktivalasResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).FizetettAktivalas(inValue);
            return retVal.Body.FizetettAktivalasResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.Korlevel_KikuldResponse kozszolgalati.OurServices.user_permissionSoap.Korlevel_Kikuld(kozszolgalati.OurServices.Korlevel_KikuldRequest request) {
            return base.Channel.Korlevel_Kikuld(request);
        }
        
        public string Korlevel_Kikuld(string username, bool kuld) {
            kozszolgalati.OurServices.Korlevel_KikuldRequest inValue = new kozszolgalati.OurServices.Korlevel_KikuldRequest();
            inValue.Body = new kozszolgalati.OurServices.Korlevel_KikuldRequestBody();
            inValue.Body.username = username;
            inValue.Body.kuld = kuld;
            kozszolgalati.OurServices.Korlevel_KikuldResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).Korlevel_Kikuld(inValue);
            return retVal.Body.Korlevel_KikuldResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.UgyfelDataSyncResponse kozszolgalati.OurServices.user_permissionSoap.UgyfelDataSync(kozszolgalati.OurServices.UgyfelDataSyncRequest request) {
            return base.Channel.UgyfelDataSync(request);
        }
        
        public string UgyfelDataSync(string username, string emailcim, string onk_name) {
            kozszolgalati.OurServices.UgyfelDataSyncRequest inValue = new kozszolgalati.OurServices.UgyfelDataSyncRequest();
            inValue.Body = new kozszolgalati.OurServices.UgyfelDataSyncRequestBody();
            inValue.Body.username = username;
            inValue.Body.emailcim = emailcim;
            inValue.Body.onk_name = onk_name;
            kozszolgalati.OurServices.UgyfelDataSyncResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).UgyfelDataSync(inValue);
            return retVal.Body.UgyfelDataSyncResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.User_Enabled_Or_DisabledResponse kozszolgalati.OurServices.user_permissionSoap.User_Enabled_Or_Disabled(kozszolgalati.OurServices.User_Enabled_Or_DisabledRequest request) {
            return base.Channel.User_Enabled_Or_Disabled(request);
        }
        
        public string User_Enabled_Or_Disabled(string username, bool enabled_or_disabled) {
            kozszolgalati.OurServices.User_Enabled_Or_DisabledRequest inValue = new kozszolgalati.OurServices.User_Enabled_Or_DisabledRequest();
            inValue.Body = new kozszolgalati.OurServices.User_Enabled_Or_DisabledRequestBody();
            inValue.Body.username = username;
            inValue.Body.enabled_or_disabled = enabled_or_disabled;
            kozszolgalati.OurServices.User_Enabled_Or_DisabledResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).User_Enabled_Or_Disabled(inValue);
            return retVal.Body.User_Enabled_Or_DisabledResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.UgyfelFizetettDownloadResponse kozszolgalati.OurServices.user_permissionSoap.UgyfelFizetettDownload(kozszolgalati.OurServices.UgyfelFizetettDownloadRequest request) {
            return base.Channel.UgyfelFizetettDownload(request);
        }
        
        public kozszolgalati.OurServices.Fizletolt[] UgyfelFizetettDownload(string ksh) {
            kozszolgalati.OurServices.UgyfelFizetettDownloadRequest inValue = new kozszolgalati.OurServices.UgyfelFizetettDownloadRequest();
            inValue.Body = new kozszolgalati.OurServices.UgyfelFizetettDownloadRequestBody();
            inValue.Body.ksh = ksh;
            kozszolgalati.OurServices.UgyfelFizetettDownloadResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).UgyfelFizetettDownload(inValue);
            return retVal.Body.UgyfelFizetettDownloadResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.SOAP_Frissites_AlattResponse kozszolgalati.OurServices.user_permissionSoap.SOAP_Frissites_Alatt(kozszolgalati.OurServices.SOAP_Frissites_AlattRequest request) {
            return base.Channel.SOAP_Frissites_Alatt(request);
        }
        
        public string SOAP_Frissites_Alatt(int letoltheti, int dbconn) {
            kozszolgalati.OurServices.SOAP_Frissites_AlattRequest inValue = new kozszolgalati.OurServices.SOAP_Frissites_AlattRequest();
            inValue.Body = new kozszolgalati.OurServices.SOAP_Frissites_AlattRequestBody();
            inValue.Body.letoltheti = letoltheti;
            inValue.Body.dbconn = dbconn;
            kozszolgalati.OurServices.SOAP_Frissites_AlattResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).SOAP_Frissites_Alatt(inValue);
            return retVal.Body.SOAP_Frissites_AlattResult;
        }
        
        public bool SOAP_Kod_letoltes() {
            return base.Channel.SOAP_Kod_letoltes();
        }
        
        public int DbCon_return() {
            return base.Channel.DbCon_return();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.Fizetettek_FeltolteseResponse kozszolgalati.OurServices.user_permissionSoap.Fizetettek_Feltoltese(kozszolgalati.OurServices.Fizetettek_FeltolteseRequest request) {
            return base.Channel.Fizetettek_Feltoltese(request);
        }
        
        public string Fizetettek_Feltoltese(string ksh, string HashIndex, string Osszeg, string UgyfelID) {
            kozszolgalati.OurServices.Fizetettek_FeltolteseRequest inValue = new kozszolgalati.OurServices.Fizetettek_FeltolteseRequest();
            inValue.Body = new kozszolgalati.OurServices.Fizetettek_FeltolteseRequestBody();
            inValue.Body.ksh = ksh;
            inValue.Body.HashIndex = HashIndex;
            inValue.Body.Osszeg = Osszeg;
            inValue.Body.UgyfelID = UgyfelID;
            kozszolgalati.OurServices.Fizetettek_FeltolteseResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).Fizetettek_Feltoltese(inValue);
            return retVal.Body.Fizetettek_FeltolteseResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.MelrenexInsFuncResponse kozszolgalati.OurServices.user_permissionSoap.MelrenexInsFunc(kozszolgalati.OurServices.MelrenexInsFuncRequest request) {
            return base.Channel.MelrenexInsFunc(request);
        }
        
        public void MelrenexInsFunc(string s) {
            kozszolgalati.OurServices.MelrenexInsFuncRequest inValue = new kozszolgalati.OurServices.MelrenexInsFuncRequest();
            inValue.Body = new kozszolgalati.OurServices.MelrenexInsFuncRequestBody();
            inValue.Body.s = s;
            kozszolgalati.OurServices.MelrenexInsFuncResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).MelrenexInsFunc(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.MelrenexDownCodeResponse kozszolgalati.OurServices.user_permissionSoap.MelrenexDownCode(kozszolgalati.OurServices.MelrenexDownCodeRequest request) {
            return base.Channel.MelrenexDownCode(request);
        }
        
        public kozszolgalati.OurServices.MelrenexKod[] MelrenexDownCode() {
            kozszolgalati.OurServices.MelrenexDownCodeRequest inValue = new kozszolgalati.OurServices.MelrenexDownCodeRequest();
            inValue.Body = new kozszolgalati.OurServices.MelrenexDownCodeRequestBody();
            kozszolgalati.OurServices.MelrenexDownCodeResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).MelrenexDownCode(inValue);
            return retVal.Body.MelrenexDownCodeResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.Download_updateResponse kozszolgalati.OurServices.user_permissionSoap.Download_update(kozszolgalati.OurServices.Download_updateRequest request) {
            return base.Channel.Download_update(request);
        }
        
        public bool Download_update(string telep_ksh, string username, string password) {
            kozszolgalati.OurServices.Download_updateRequest inValue = new kozszolgalati.OurServices.Download_updateRequest();
            inValue.Body = new kozszolgalati.OurServices.Download_updateRequestBody();
            inValue.Body.telep_ksh = telep_ksh;
            inValue.Body.username = username;
            inValue.Body.password = password;
            kozszolgalati.OurServices.Download_updateResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).Download_update(inValue);
            return retVal.Body.Download_updateResult;
        }
        
        public void EnikoSyncAktivPCAndTelepules() {
            base.Channel.EnikoSyncAktivPCAndTelepules();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.EnikoSyncUgyfelResponse kozszolgalati.OurServices.user_permissionSoap.EnikoSyncUgyfel(kozszolgalati.OurServices.EnikoSyncUgyfelRequest request) {
            return base.Channel.EnikoSyncUgyfel(request);
        }
        
        public void EnikoSyncUgyfel(string xml, int tipus) {
            kozszolgalati.OurServices.EnikoSyncUgyfelRequest inValue = new kozszolgalati.OurServices.EnikoSyncUgyfelRequest();
            inValue.Body = new kozszolgalati.OurServices.EnikoSyncUgyfelRequestBody();
            inValue.Body.xml = xml;
            inValue.Body.tipus = tipus;
            kozszolgalati.OurServices.EnikoSyncUgyfelResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).EnikoSyncUgyfel(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.Pr_VersionResponse kozszolgalati.OurServices.user_permissionSoap.Pr_Version(kozszolgalati.OurServices.Pr_VersionRequest request) {
            return base.Channel.Pr_Version(request);
        }
        
        public kozszolgalati.OurServices.PrUpdate_Info[] Pr_Version(int AdmTypeID, int PrType, string telep_ksh, string username, string password) {
            kozszolgalati.OurServices.Pr_VersionRequest inValue = new kozszolgalati.OurServices.Pr_VersionRequest();
            inValue.Body = new kozszolgalati.OurServices.Pr_VersionRequestBody();
            inValue.Body.AdmTypeID = AdmTypeID;
            inValue.Body.PrType = PrType;
            inValue.Body.telep_ksh = telep_ksh;
            inValue.Body.username = username;
            inValue.Body.password = password;
            kozszolgalati.OurServices.Pr_VersionResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).Pr_Version(inValue);
            return retVal.Body.Pr_VersionResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.machine_parameters_telep_licenceResponse kozszolgalati.OurServices.user_permissionSoap.machine_parameters_telep_licence(kozszolgalati.OurServices.machine_parameters_telep_licenceRequest request) {
            return base.Channel.machine_parameters_telep_licence(request);
        }
        
        public kozszolgalati.OurServices.Machine_Started[] machine_parameters_telep_licence(string Machine_Name, string ksh_code) {
            kozszolgalati.OurServices.machine_parameters_telep_licenceRequest inValue = new kozszolgalati.OurServices.machine_parameters_telep_licenceRequest();
            inValue.Body = new kozszolgalati.OurServices.machine_parameters_telep_licenceRequestBody();
            inValue.Body.Machine_Name = Machine_Name;
            inValue.Body.ksh_code = ksh_code;
            kozszolgalati.OurServices.machine_parameters_telep_licenceResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).machine_parameters_telep_licence(inValue);
            return retVal.Body.machine_parameters_telep_licenceResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.PTellAktivalastBetolResponse kozszolgalati.OurServices.user_permissionSoap.PTellAktivalastBetol(kozszolgalati.OurServices.PTellAktivalastBetolRequest request) {
            return base.Channel.PTellAktivalastBetol(request);
        }
        
        public void PTellAktivalastBetol(string cuccot) {
            kozszolgalati.OurServices.PTellAktivalastBetolRequest inValue = new kozszolgalati.OurServices.PTellAktivalastBetolRequest();
            inValue.Body = new kozszolgalati.OurServices.PTellAktivalastBetolRequestBody();
            inValue.Body.cuccot = cuccot;
            kozszolgalati.OurServices.PTellAktivalastBetolResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).PTellAktivalastBetol(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.PTellAktivalastLekapResponse kozszolgalati.OurServices.user_permissionSoap.PTellAktivalastLekap(kozszolgalati.OurServices.PTellAktivalastLekapRequest request) {
            return base.Channel.PTellAktivalastLekap(request);
        }
        
        public string PTellAktivalastLekap() {
            kozszolgalati.OurServices.PTellAktivalastLekapRequest inValue = new kozszolgalati.OurServices.PTellAktivalastLekapRequest();
            inValue.Body = new kozszolgalati.OurServices.PTellAktivalastLekapRequestBody();
            kozszolgalati.OurServices.PTellAktivalastLekapResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).PTellAktivalastLekap(inValue);
            return retVal.Body.PTellAktivalastLekapResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolResponse kozszolgalati.OurServices.user_permissionSoap.WebIkszHasznalatPTELLFeltol(kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolRequest request) {
            return base.Channel.WebIkszHasznalatPTELLFeltol(request);
        }
        
        public void WebIkszHasznalatPTELLFeltol(string TelepulesNev, string PTellDatum) {
            kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolRequest inValue = new kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolRequest();
            inValue.Body = new kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            inValue.Body.PTellDatum = PTellDatum;
            kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).WebIkszHasznalatPTELLFeltol(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolResponse kozszolgalati.OurServices.user_permissionSoap.WebIkszHasznalatPRGFeltol(kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolRequest request) {
            return base.Channel.WebIkszHasznalatPRGFeltol(request);
        }
        
        public void WebIkszHasznalatPRGFeltol(string TelepulesNev, string PRGDatum) {
            kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolRequest inValue = new kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolRequest();
            inValue.Body = new kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            inValue.Body.PRGDatum = PRGDatum;
            kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).WebIkszHasznalatPRGFeltol(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.WebIkszHasznalatLehozResponse kozszolgalati.OurServices.user_permissionSoap.WebIkszHasznalatLehoz(kozszolgalati.OurServices.WebIkszHasznalatLehozRequest request) {
            return base.Channel.WebIkszHasznalatLehoz(request);
        }
        
        public System.DateTime WebIkszHasznalatLehoz(string TelepulesNev) {
            kozszolgalati.OurServices.WebIkszHasznalatLehozRequest inValue = new kozszolgalati.OurServices.WebIkszHasznalatLehozRequest();
            inValue.Body = new kozszolgalati.OurServices.WebIkszHasznalatLehozRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            kozszolgalati.OurServices.WebIkszHasznalatLehozResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).WebIkszHasznalatLehoz(inValue);
            return retVal.Body.WebIkszHasznalatLehozResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozResponse kozszolgalati.OurServices.user_permissionSoap.WebIkszPTELLHasznalatLehoz(kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozRequest request) {
            return base.Channel.WebIkszPTELLHasznalatLehoz(request);
        }
        
        public System.DateTime WebIkszPTELLHasznalatLehoz(string TelepulesNev) {
            kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozRequest inValue = new kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozRequest();
            inValue.Body = new kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozRequestBody();
            inValue.Body.TelepulesNev = TelepulesNev;
            kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).WebIkszPTELLHasznalatLehoz(inValue);
            return retVal.Body.WebIkszPTELLHasznalatLehozResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        kozszolgalati.OurServices.GetDateTimeStrResponse kozszolgalati.OurServices.user_permissionSoap.GetDateTimeStr(kozszolgalati.OurServices.GetDateTimeStrRequest request) {
            return base.Channel.GetDateTimeStr(request);
        }
        
        public string GetDateTimeStr() {
            kozszolgalati.OurServices.GetDateTimeStrRequest inValue = new kozszolgalati.OurServices.GetDateTimeStrRequest();
            inValue.Body = new kozszolgalati.OurServices.GetDateTimeStrRequestBody();
            kozszolgalati.OurServices.GetDateTimeStrResponse retVal = ((kozszolgalati.OurServices.user_permissionSoap)(this)).GetDateTimeStr(inValue);
            return retVal.Body.GetDateTimeStrResult;
        }
    }
}

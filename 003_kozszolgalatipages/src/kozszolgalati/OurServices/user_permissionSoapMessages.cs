// The message types of the generated client user_permissionSoapClient (service contract
// user_permissionSoap in Interfaces.cs), in the form the service reference generator gives them.
namespace kozszolgalati.OurServices {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updFizetettEllenorzoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updFizetettEllenorzo", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.updFizetettEllenorzoRequestBody Body;
        
        public updFizetettEllenorzoRequest() {
        }
        
        public updFizetettEllenorzoRequest(kozszolgalati.OurServices.updFizetettEllenorzoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class updFizetettEllenorzoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ksh;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public decimal HashIndex;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Osszeg;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ugyfelid;
        
        public updFizetettEllenorzoRequestBody() {
        }
        
        public updFizetettEllenorzoRequestBody(string ksh, decimal HashIndex, string Osszeg, string ugyfelid) {
            this.ksh = ksh;
            this.HashIndex = HashIndex;
            this.Osszeg = Osszeg;
            this.ugyfelid = ugyfelid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updFizetettEllenorzoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updFizetettEllenorzoResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.updFizetettEllenorzoResponseBody Body;
        
        public updFizetettEllenorzoResponse() {
        }
        
        public updFizetettEllenorzoResponse(kozszolgalati.OurServices.updFizetettEllenorzoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class updFizetettEllenorzoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string updFizetettEllenorzoResult;
        
        public updFizetettEllenorzoResponseBody() {
        }
        
        public updFizetettEllenorzoResponseBody(string updFizetettEllenorzoResult) {
            this.updFizetettEllenorzoResult = updFizetettEllenorzoResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FizetettAktivalasRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FizetettAktivalas", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.FizetettAktivalasRequestBody Body;
        
        public FizetettAktivalasRequest() {
        }
        
        public FizetettAktivalasRequest(kozszolgalati.OurServices.FizetettAktivalasRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class FizetettAktivalasRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ksh;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string osszeg;
        
        public FizetettAktivalasRequestBody() {
        }
        
        public FizetettAktivalasRequestBody(string ksh, string osszeg) {
            this.ksh = ksh;
            this.osszeg = osszeg;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FizetettAktivalasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FizetettAktivalasResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.FizetettAktivalasResponseBody Body;
        
        public FizetettAktivalasResponse() {
        }
        
        public FizetettAktivalasResponse(kozszolgalati.OurServices.FizetettAktivalasResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class FizetettAktivalasResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string FizetettAktivalasResult;
        
        public FizetettAktivalasResponseBody() {
        }
        
        public FizetettAktivalasResponseBody(string FizetettAktivalasResult) {
            this.FizetettAktivalasResult = FizetettAktivalasResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Korlevel_KikuldRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Korlevel_Kikuld", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.Korlevel_KikuldRequestBody Body;
        
        public Korlevel_KikuldRequest() {
        }
        
        public Korlevel_KikuldRequest(kozszolgalati.OurServices.Korlevel_KikuldRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Korlevel_KikuldRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool kuld;
        
        public Korlevel_KikuldRequestBody() {
        }
        
        public Korlevel_KikuldRequestBody(string username, bool kuld) {
            this.username = username;
            this.kuld = kuld;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Korlevel_KikuldResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Korlevel_KikuldResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.Korlevel_KikuldResponseBody Body;
        
        public Korlevel_KikuldResponse() {
        }
        
        public Korlevel_KikuldResponse(kozszolgalati.OurServices.Korlevel_KikuldResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Korlevel_KikuldResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Korlevel_KikuldResult;
        
        public Korlevel_KikuldResponseBody() {
        }
        
        public Korlevel_KikuldResponseBody(string Korlevel_KikuldResult) {
            this.Korlevel_KikuldResult = Korlevel_KikuldResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UgyfelDataSyncRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UgyfelDataSync", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.UgyfelDataSyncRequestBody Body;
        
        public UgyfelDataSyncRequest() {
        }
        
        public UgyfelDataSyncRequest(kozszolgalati.OurServices.UgyfelDataSyncRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UgyfelDataSyncRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string emailcim;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string onk_name;
        
        public UgyfelDataSyncRequestBody() {
        }
        
        public UgyfelDataSyncRequestBody(string username, string emailcim, string onk_name) {
            this.username = username;
            this.emailcim = emailcim;
            this.onk_name = onk_name;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UgyfelDataSyncResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UgyfelDataSyncResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.UgyfelDataSyncResponseBody Body;
        
        public UgyfelDataSyncResponse() {
        }
        
        public UgyfelDataSyncResponse(kozszolgalati.OurServices.UgyfelDataSyncResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UgyfelDataSyncResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UgyfelDataSyncResult;
        
        public UgyfelDataSyncResponseBody() {
        }
        
        public UgyfelDataSyncResponseBody(string UgyfelDataSyncResult) {
            this.UgyfelDataSyncResult = UgyfelDataSyncResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class User_Enabled_Or_DisabledRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="User_Enabled_Or_Disabled", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.User_Enabled_Or_DisabledRequestBody Body;
        
        public User_Enabled_Or_DisabledRequest() {
        }
        
        public User_Enabled_Or_DisabledRequest(kozszolgalati.OurServices.User_Enabled_Or_DisabledRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class User_Enabled_Or_DisabledRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool enabled_or_disabled;
        
        public User_Enabled_Or_DisabledRequestBody() {
        }
        
        public User_Enabled_Or_DisabledRequestBody(string username, bool enabled_or_disabled) {
            this.username = username;
            this.enabled_or_disabled = enabled_or_disabled;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class User_Enabled_Or_DisabledResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="User_Enabled_Or_DisabledResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.User_Enabled_Or_DisabledResponseBody Body;
        
        public User_Enabled_Or_DisabledResponse() {
        }
        
        public User_Enabled_Or_DisabledResponse(kozszolgalati.OurServices.User_Enabled_Or_DisabledResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class User_Enabled_Or_DisabledResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string User_Enabled_Or_DisabledResult;
        
        public User_Enabled_Or_DisabledResponseBody() {
        }
        
        public User_Enabled_Or_DisabledResponseBody(string User_Enabled_Or_DisabledResult) {
            this.User_Enabled_Or_DisabledResult = User_Enabled_Or_DisabledResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UgyfelFizetettDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UgyfelFizetettDownload", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.UgyfelFizetettDownloadRequestBody Body;
        
        public UgyfelFizetettDownloadRequest() {
        }
        
        public UgyfelFizetettDownloadRequest(kozszolgalati.OurServices.UgyfelFizetettDownloadRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UgyfelFizetettDownloadRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ksh;
        
        public UgyfelFizetettDownloadRequestBody() {
        }
        
        public UgyfelFizetettDownloadRequestBody(string ksh) {
            this.ksh = ksh;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UgyfelFizetettDownloadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UgyfelFizetettDownloadResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.UgyfelFizetettDownloadResponseBody Body;
        
        public UgyfelFizetettDownloadResponse() {
        }
        
        public UgyfelFizetettDownloadResponse(kozszolgalati.OurServices.UgyfelFizetettDownloadResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UgyfelFizetettDownloadResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public kozszolgalati.OurServices.Fizletolt[] UgyfelFizetettDownloadResult;
        
        public UgyfelFizetettDownloadResponseBody() {
        }
        
        public UgyfelFizetettDownloadResponseBody(kozszolgalati.OurServices.Fizletolt[] UgyfelFizetettDownloadResult) {
            this.UgyfelFizetettDownloadResult = UgyfelFizetettDownloadResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SOAP_Frissites_AlattRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SOAP_Frissites_Alatt", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.SOAP_Frissites_AlattRequestBody Body;
        
        public SOAP_Frissites_AlattRequest() {
        }
        
        public SOAP_Frissites_AlattRequest(kozszolgalati.OurServices.SOAP_Frissites_AlattRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SOAP_Frissites_AlattRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int letoltheti;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int dbconn;
        
        public SOAP_Frissites_AlattRequestBody() {
        }
        
        public SOAP_Frissites_AlattRequestBody(int letoltheti, int dbconn) {
            this.letoltheti = letoltheti;
            this.dbconn = dbconn;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SOAP_Frissites_AlattResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SOAP_Frissites_AlattResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.SOAP_Frissites_AlattResponseBody Body;
        
        public SOAP_Frissites_AlattResponse() {
        }
        
        public SOAP_Frissites_AlattResponse(kozszolgalati.OurServices.SOAP_Frissites_AlattResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SOAP_Frissites_AlattResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SOAP_Frissites_AlattResult;
        
        public SOAP_Frissites_AlattResponseBody() {
        }
        
        public SOAP_Frissites_AlattResponseBody(string SOAP_Frissites_AlattResult) {
            this.SOAP_Frissites_AlattResult = SOAP_Frissites_AlattResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Fizetettek_FeltolteseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Fizetettek_Feltoltese", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.Fizetettek_FeltolteseRequestBody Body;
        
        public Fizetettek_FeltolteseRequest() {
        }
        
        public Fizetettek_FeltolteseRequest(kozszolgalati.OurServices.Fizetettek_FeltolteseRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Fizetettek_FeltolteseRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ksh;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string HashIndex;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Osszeg;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string UgyfelID;
        
        public Fizetettek_FeltolteseRequestBody() {
        }
        
        public Fizetettek_FeltolteseRequestBody(string ksh, string HashIndex, string Osszeg, string UgyfelID) {
            this.ksh = ksh;
            this.HashIndex = HashIndex;
            this.Osszeg = Osszeg;
            this.UgyfelID = UgyfelID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Fizetettek_FeltolteseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Fizetettek_FeltolteseResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.Fizetettek_FeltolteseResponseBody Body;
        
        public Fizetettek_FeltolteseResponse() {
        }
        
        public Fizetettek_FeltolteseResponse(kozszolgalati.OurServices.Fizetettek_FeltolteseResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Fizetettek_FeltolteseResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Fizetettek_FeltolteseResult;
        
        public Fizetettek_FeltolteseResponseBody() {
        }
        
        public Fizetettek_FeltolteseResponseBody(string Fizetettek_FeltolteseResult) {
            this.Fizetettek_FeltolteseResult = Fizetettek_FeltolteseResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MelrenexInsFuncRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MelrenexInsFunc", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.MelrenexInsFuncRequestBody Body;
        
        public MelrenexInsFuncRequest() {
        }
        
        public MelrenexInsFuncRequest(kozszolgalati.OurServices.MelrenexInsFuncRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MelrenexInsFuncRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string s;
        
        public MelrenexInsFuncRequestBody() {
        }
        
        public MelrenexInsFuncRequestBody(string s) {
            this.s = s;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MelrenexInsFuncResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MelrenexInsFuncResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.MelrenexInsFuncResponseBody Body;
        
        public MelrenexInsFuncResponse() {
        }
        
        public MelrenexInsFuncResponse(kozszolgalati.OurServices.MelrenexInsFuncResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MelrenexInsFuncResponseBody {
        
        public MelrenexInsFuncResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MelrenexDownCodeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MelrenexDownCode", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.MelrenexDownCodeRequestBody Body;
        
        public MelrenexDownCodeRequest() {
        }
        
        public MelrenexDownCodeRequest(kozszolgalati.OurServices.MelrenexDownCodeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MelrenexDownCodeRequestBody {
        
        public MelrenexDownCodeRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MelrenexDownCodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MelrenexDownCodeResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.MelrenexDownCodeResponseBody Body;
        
        public MelrenexDownCodeResponse() {
        }
        
        public MelrenexDownCodeResponse(kozszolgalati.OurServices.MelrenexDownCodeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class MelrenexDownCodeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public kozszolgalati.OurServices.MelrenexKod[] MelrenexDownCodeResult;
        
        public MelrenexDownCodeResponseBody() {
        }
        
        public MelrenexDownCodeResponseBody(kozszolgalati.OurServices.MelrenexKod[] MelrenexDownCodeResult) {
            this.MelrenexDownCodeResult = MelrenexDownCodeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Download_updateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Download_update", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.Download_updateRequestBody Body;
        
        public Download_updateRequest() {
        }
        
        public Download_updateRequest(kozszolgalati.OurServices.Download_updateRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Download_updateRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string telep_ksh;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string password;
        
        public Download_updateRequestBody() {
        }
        
        public Download_updateRequestBody(string telep_ksh, string username, string password) {
            this.telep_ksh = telep_ksh;
            this.username = username;
            this.password = password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Download_updateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Download_updateResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.Download_updateResponseBody Body;
        
        public Download_updateResponse() {
        }
        
        public Download_updateResponse(kozszolgalati.OurServices.Download_updateResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Download_updateResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public bool Download_updateResult;
        
        public Download_updateResponseBody() {
        }
        
        public Download_updateResponseBody(bool Download_updateResult) {
            this.Download_updateResult = Download_updateResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EnikoSyncUgyfelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EnikoSyncUgyfel", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.EnikoSyncUgyfelRequestBody Body;
        
        public EnikoSyncUgyfelRequest() {
        }
        
        public EnikoSyncUgyfelRequest(kozszolgalati.OurServices.EnikoSyncUgyfelRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class EnikoSyncUgyfelRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string xml;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int tipus;
        
        public EnikoSyncUgyfelRequestBody() {
        }
        
        public EnikoSyncUgyfelRequestBody(string xml, int tipus) {
            this.xml = xml;
            this.tipus = tipus;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EnikoSyncUgyfelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EnikoSyncUgyfelResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.EnikoSyncUgyfelResponseBody Body;
        
        public EnikoSyncUgyfelResponse() {
        }
        
        public EnikoSyncUgyfelResponse(kozszolgalati.OurServices.EnikoSyncUgyfelResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class EnikoSyncUgyfelResponseBody {
        
        public EnikoSyncUgyfelResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Pr_VersionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Pr_Version", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.Pr_VersionRequestBody Body;
        
        public Pr_VersionRequest() {
        }
        
        public Pr_VersionRequest(kozszolgalati.OurServices.Pr_VersionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Pr_VersionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int AdmTypeID;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int PrType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string telep_ksh;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string password;
        
        public Pr_VersionRequestBody() {
        }
        
        public Pr_VersionRequestBody(int AdmTypeID, int PrType, string telep_ksh, string username, string password) {
            this.AdmTypeID = AdmTypeID;
            this.PrType = PrType;
            this.telep_ksh = telep_ksh;
            this.username = username;
            this.password = password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Pr_VersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Pr_VersionResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.Pr_VersionResponseBody Body;
        
        public Pr_VersionResponse() {
        }
        
        public Pr_VersionResponse(kozszolgalati.OurServices.Pr_VersionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class Pr_VersionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public kozszolgalati.OurServices.PrUpdate_Info[] Pr_VersionResult;
        
        public Pr_VersionResponseBody() {
        }
        
        public Pr_VersionResponseBody(kozszolgalati.OurServices.PrUpdate_Info[] Pr_VersionResult) {
            this.Pr_VersionResult = Pr_VersionResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class machine_parameters_telep_licenceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="machine_parameters_telep_licence", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.machine_parameters_telep_licenceRequestBody Body;
        
        public machine_parameters_telep_licenceRequest() {
        }
        
        public machine_parameters_telep_licenceRequest(kozszolgalati.OurServices.machine_parameters_telep_licenceRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class machine_parameters_telep_licenceRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Machine_Name;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ksh_code;
        
        public machine_parameters_telep_licenceRequestBody() {
        }
        
        public machine_parameters_telep_licenceRequestBody(string Machine_Name, string ksh_code) {
            this.Machine_Name = Machine_Name;
            this.ksh_code = ksh_code;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class machine_parameters_telep_licenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="machine_parameters_telep_licenceResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.machine_parameters_telep_licenceResponseBody Body;
        
        public machine_parameters_telep_licenceResponse() {
        }
        
        public machine_parameters_telep_licenceResponse(kozszolgalati.OurServices.machine_parameters_telep_licenceResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class machine_parameters_telep_licenceResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public kozszolgalati.OurServices.Machine_Started[] machine_parameters_telep_licenceResult;
        
        public machine_parameters_telep_licenceResponseBody() {
        }
        
        public machine_parameters_telep_licenceResponseBody(kozszolgalati.OurServices.Machine_Started[] machine_parameters_telep_licenceResult) {
            this.machine_parameters_telep_licenceResult = machine_parameters_telep_licenceResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PTellAktivalastBetolRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PTellAktivalastBetol", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.PTellAktivalastBetolRequestBody Body;
        
        public PTellAktivalastBetolRequest() {
        }
        
        public PTellAktivalastBetolRequest(kozszolgalati.OurServices.PTellAktivalastBetolRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PTellAktivalastBetolRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string cuccot;
        
        public PTellAktivalastBetolRequestBody() {
        }
        
        public PTellAktivalastBetolRequestBody(string cuccot) {
            this.cuccot = cuccot;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PTellAktivalastBetolResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PTellAktivalastBetolResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.PTellAktivalastBetolResponseBody Body;
        
        public PTellAktivalastBetolResponse() {
        }
        
        public PTellAktivalastBetolResponse(kozszolgalati.OurServices.PTellAktivalastBetolResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PTellAktivalastBetolResponseBody {
        
        public PTellAktivalastBetolResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PTellAktivalastLekapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PTellAktivalastLekap", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.PTellAktivalastLekapRequestBody Body;
        
        public PTellAktivalastLekapRequest() {
        }
        
        public PTellAktivalastLekapRequest(kozszolgalati.OurServices.PTellAktivalastLekapRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PTellAktivalastLekapRequestBody {
        
        public PTellAktivalastLekapRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PTellAktivalastLekapResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PTellAktivalastLekapResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.PTellAktivalastLekapResponseBody Body;
        
        public PTellAktivalastLekapResponse() {
        }
        
        public PTellAktivalastLekapResponse(kozszolgalati.OurServices.PTellAktivalastLekapResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class PTellAktivalastLekapResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PTellAktivalastLekapResult;
        
        public PTellAktivalastLekapResponseBody() {
        }
        
        public PTellAktivalastLekapResponseBody(string PTellAktivalastLekapResult) {
            this.PTellAktivalastLekapResult = PTellAktivalastLekapResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatPTELLFeltolRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatPTELLFeltol", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolRequestBody Body;
        
        public WebIkszHasznalatPTELLFeltolRequest() {
        }
        
        public WebIkszHasznalatPTELLFeltolRequest(kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatPTELLFeltolRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TelepulesNev;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PTellDatum;
        
        public WebIkszHasznalatPTELLFeltolRequestBody() {
        }
        
        public WebIkszHasznalatPTELLFeltolRequestBody(string TelepulesNev, string PTellDatum) {
            this.TelepulesNev = TelepulesNev;
            this.PTellDatum = PTellDatum;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatPTELLFeltolResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatPTELLFeltolResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolResponseBody Body;
        
        public WebIkszHasznalatPTELLFeltolResponse() {
        }
        
        public WebIkszHasznalatPTELLFeltolResponse(kozszolgalati.OurServices.WebIkszHasznalatPTELLFeltolResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatPTELLFeltolResponseBody {
        
        public WebIkszHasznalatPTELLFeltolResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatPRGFeltolRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatPRGFeltol", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolRequestBody Body;
        
        public WebIkszHasznalatPRGFeltolRequest() {
        }
        
        public WebIkszHasznalatPRGFeltolRequest(kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatPRGFeltolRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TelepulesNev;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string PRGDatum;
        
        public WebIkszHasznalatPRGFeltolRequestBody() {
        }
        
        public WebIkszHasznalatPRGFeltolRequestBody(string TelepulesNev, string PRGDatum) {
            this.TelepulesNev = TelepulesNev;
            this.PRGDatum = PRGDatum;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatPRGFeltolResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatPRGFeltolResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolResponseBody Body;
        
        public WebIkszHasznalatPRGFeltolResponse() {
        }
        
        public WebIkszHasznalatPRGFeltolResponse(kozszolgalati.OurServices.WebIkszHasznalatPRGFeltolResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatPRGFeltolResponseBody {
        
        public WebIkszHasznalatPRGFeltolResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatLehozRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatLehoz", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.WebIkszHasznalatLehozRequestBody Body;
        
        public WebIkszHasznalatLehozRequest() {
        }
        
        public WebIkszHasznalatLehozRequest(kozszolgalati.OurServices.WebIkszHasznalatLehozRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatLehozRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TelepulesNev;
        
        public WebIkszHasznalatLehozRequestBody() {
        }
        
        public WebIkszHasznalatLehozRequestBody(string TelepulesNev) {
            this.TelepulesNev = TelepulesNev;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszHasznalatLehozResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszHasznalatLehozResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.WebIkszHasznalatLehozResponseBody Body;
        
        public WebIkszHasznalatLehozResponse() {
        }
        
        public WebIkszHasznalatLehozResponse(kozszolgalati.OurServices.WebIkszHasznalatLehozResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszHasznalatLehozResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public System.DateTime WebIkszHasznalatLehozResult;
        
        public WebIkszHasznalatLehozResponseBody() {
        }
        
        public WebIkszHasznalatLehozResponseBody(System.DateTime WebIkszHasznalatLehozResult) {
            this.WebIkszHasznalatLehozResult = WebIkszHasznalatLehozResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszPTELLHasznalatLehozRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszPTELLHasznalatLehoz", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozRequestBody Body;
        
        public WebIkszPTELLHasznalatLehozRequest() {
        }
        
        public WebIkszPTELLHasznalatLehozRequest(kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszPTELLHasznalatLehozRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TelepulesNev;
        
        public WebIkszPTELLHasznalatLehozRequestBody() {
        }
        
        public WebIkszPTELLHasznalatLehozRequestBody(string TelepulesNev) {
            this.TelepulesNev = TelepulesNev;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WebIkszPTELLHasznalatLehozResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WebIkszPTELLHasznalatLehozResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozResponseBody Body;
        
        public WebIkszPTELLHasznalatLehozResponse() {
        }
        
        public WebIkszPTELLHasznalatLehozResponse(kozszolgalati.OurServices.WebIkszPTELLHasznalatLehozResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class WebIkszPTELLHasznalatLehozResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public System.DateTime WebIkszPTELLHasznalatLehozResult;
        
        public WebIkszPTELLHasznalatLehozResponseBody() {
        }
        
        public WebIkszPTELLHasznalatLehozResponseBody(System.DateTime WebIkszPTELLHasznalatLehozResult) {
            this.WebIkszPTELLHasznalatLehozResult = WebIkszPTELLHasznalatLehozResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDateTimeStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDateTimeStr", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.GetDateTimeStrRequestBody Body;
        
        public GetDateTimeStrRequest() {
        }
        
        public GetDateTimeStrRequest(kozszolgalati.OurServices.GetDateTimeStrRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetDateTimeStrRequestBody {
        
        public GetDateTimeStrRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDateTimeStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDateTimeStrResponse", Namespace="http://tempuri.org/", Order=0)]
        public kozszolgalati.OurServices.GetDateTimeStrResponseBody Body;
        
        public GetDateTimeStrResponse() {
        }
        
        public GetDateTimeStrResponse(kozszolgalati.OurServices.GetDateTimeStrResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetDateTimeStrResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetDateTimeStrResult;
        
        public GetDateTimeStrResponseBody() {
        }
        
        public GetDateTimeStrResponseBody(string GetDateTimeStrResult) {
            this.GetDateTimeStrResult = GetDateTimeStrResult;
        }
    }
    
    // No caller reads a member of PrUpdate_Info: what the service sends is kept in ExtensionData.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrUpdate_Info", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class PrUpdate_Info : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    // No caller reads a member of Machine_Started: what the service sends is kept in ExtensionData.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Machine_Started", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class Machine_Started : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
}

using kozszolgalati.pages;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages
{
    public interface InterfaceMaster
    {
        string UserName
        {
            get;
        }

        KSZH_Future MyMaster
        {
            get;
        }

        Page MyPage
        {
            get;
        }

        bool PermissionHandler { get; set; }
        bool IsAdmin { get; }
        string TextAdmin { get; }
        Page Page { get; }
        Label getLBLMessage();
        void clearMessage();
        void setLBLMessage(string LBLMessage, bool plus = false);
        string getActualMenuId();
        string getActualTag();
        string getMainConnection(bool must = true);
        string getJarasDatabase(bool must = true);
        string getUser();
        int getDBTipus();
        int getModulID();
        string getFixtagID();
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl getMasterControl();
        void SetExceptionLabel(Exception ex, string message = null);
    }
}

namespace kozszolgalati.pages.UserControls
{
    public interface IInputControls
    {
        BelneDex.TextBoxDB GetTextBoxDB { get; }
        int Kotelezo { get; set; }
        string Label { get; set; }
    }
}

namespace kozszolgalati.pages.UserControls
{
    interface IInputPairsControl
    {
        BelneDex.TextBoxInPairs GetPairs { get; }
        int Kotelezo { get; set; }
        string Label { get; }
    }
}

namespace kozszolgalati.pages.Common
{
    [Obsolete("a logolás miatt ki kell venni az összes felületről az implementációit (jeleleg elkészült: Nevelésbe vétel)")]
    public interface IEditUserControl
    {
        void createUserControls();
        void removeUserControls(bool KellMentes);
    }
}

namespace kozszolgalati.pages.Common
{
    interface ILezarhatoAdatok
    {
        void DisablePanels();
        void EnablePanels();
    }
}

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public interface IFillDataOnState
    {
        void fillOnState(bool? aktiv = null);
    }
}



namespace kozszolgalati.pages.Common.StoredProcedures.Base
{
    public enum SQLParType
    {
        IN, OUT, INOUT
    }
}




namespace kozszolgalati.pages.GyamHivatal
{
    public interface IIntezkedesMain
    {
        string getID();
        int getIntezkedesKod();
    }
}

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public enum FokaTables
    {
        SzeAllampolgarsag,
        CimTelepules,
        EllMegszuntetesOka,
        CimOrszag,
        Iranyitoszam,
        SzeVegzettseg,
        SzeTitulus,
        CimKozterJellege,
        EllSzunetOka,
        NULL
    };
}

namespace kozszolgalati.pages.GyamHivatal
{
    public interface IEditPostDontClose
    {
        void OnEdit(object sender, System.Web.UI.ImageClickEventArgs e);
        void OnEditDontClose(object sender, System.Web.UI.ImageClickEventArgs e);
        void Edit(bool DontClose = false);
        void OnPost(object sender, System.Web.UI.ImageClickEventArgs e);
        void OnPostDontClose(object sender, System.Web.UI.ImageClickEventArgs e);
        void Post(bool DontClose = false);
    }
}


namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls.classes
{
    interface InterfaceBrowse
    {
        void setVisibleControl(bool b);
        void myInit(System.Data.SqlClient.SqlConnection con, string intezmeny_tip, string modulID, string EllatasValue = null, string JogcimValue = null, bool mustRefresh = false);
    }
}

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public enum DateIntervalInputSelectOption
    {
        IDOSZAK,
        EV,
        HET,
        HONAP,
        NAP
    }

    public interface IImageLinkButton
    {
        void setEvent(EventHandler handler);
    }
}

namespace Common
{
    public interface IReports
    {
        string getReport();
        void OnPrint(object sender, EventArgs e);
        void OnClose(object sender, EventArgs e);
    }
}

namespace kozszolgalati
{
    interface UA_InterFace
    {
        int Ret_AdmUserID(string UserName);
    }
}

namespace kozszolgalati.Classes
{
    interface BontasiInterface
    {
        int PostazoID { get; set; }
        void WebBellitasok();
        void WebVisiblecontrol();
        void My_Init(Page page, kozszolgalati.pages.Szoc.WinIKSZ Master, int Iktatasev, int Userid, int Tag);
        void Edit(int Postazoid);
        void New(int InsertTag, int ErkeztetokonyvID);
        Panel Post(Panel ParentControl);
        bool CheckPost(int Tag);
        Panel SqlUpdate(Panel ParentControl);
        void Setbrowsevisible(string iktAlszamid = "");
    }

    interface ElozmenyezesInterface
    {
        int PostazoID { get; set; }
        void WebBellitasok();
        void WebVisiblecontrol();
        void My_Init(Page page, kozszolgalati.pages.Szoc.WinIKSZ Master, int Iktatasev, int Userid, int Tag);
        void Edit(int Postazoid);
        void New(int InsertTag, int ErkeztetokonyvID);
        Panel Post(Panel ParentControl);
        bool CheckPost(int Tag);
        Panel SqlUpdate(Panel ParentControl);
    }

    public interface ErkeztetesinInterface
    {
        int PostazoID { get; set; }
        int? ErkeztetoID { get; set; }
        void WebBellitasok();
        void WebVisiblecontrol();
        void My_Init(Page page, kozszolgalati.pages.Szoc.WinIKSZ Master, int Iktatasev, int Userid, int Tag);
        void New(int InsertTag, int ErkeztetokonyvID);
        void Edit(int Postazoid);
        Panel Post(Panel ParentControl);
        Panel SqlUpdate(Panel ParentControl);
        bool CheckPost(int Tag);
        void LoadDatatopanel();
        void Setbrowsevisible(string iktAlszamid = "");
    }

    interface FoszamadataiInterface
    {
        int IktFoszamID { get; set; }
        int UgytipusID { get; set; }
        void WebBellitasok();
        void WebVisiblecontrol();
        void My_Init(Page page, kozszolgalati.pages.Szoc.WinIKSZ Master, int Iktatasev, int Userid, int Tag);
        void Edit(int IktFoszamID);
        bool CheckPost(int Tag);
        Panel SqlUpdate(Panel ParentControl);
    }

    interface IDataPanelUserControl
    {
        Panel AdatPanel { get; }
    }

    interface IServerSideValidator
    {
        bool ValidateData();
    }

    public interface ISettings
    {
        void SerializeSettings(Irany irany, Method method);
    }

    public enum Irany
    {
        READ,
        WRITE,
        READWRITE,
        NONE
    }

    public enum Method
    {
        SELECT,
        NEW,
        EDIT,
        POST,
        ALL,
        OTHER,
        SELECT_DETAIL,
        NEW_DETAIL,
        EDIT_DETAIL,
        POST_DETAIL,
        ALL_DETAIL,
        OTHER_DETAIL
    }

    interface PostazasInterface
    {
        int? IktfeladotetelID { get; set; }
        int FeladokonyvID { get; set; }
        void WebBellitasok();
        void WebVisiblecontrol();
        void My_Init(Page page, kozszolgalati.pages.Szoc.WinIKSZ Master, int Iktatasev, int Userid, int Tag, int? IktfeladotetelID);
        void New(int InsertTag, int FeladokonyvID);
        void Edit(int IktfeladotetelID);
        Panel Post(Panel ParentControl);
        Panel SqlUpdate(Panel ParentControl);
        bool CheckPost(int Tag);
        void LoadDatatopanel();
        void Setbrowsevisible(bool FLAtveve, int PostazoID);
    }

    interface SzignalasInterface
    {
        int PostazoID { get; set; }
        int UgytipusID { get; set; }
        void WebBellitasok();
        void WebVisiblecontrol();
        void My_Init(Page page, kozszolgalati.pages.Szoc.WinIKSZ Master, int Iktatasev, int Userid, int Tag);
        void Edit(int Postazoid);
        void New(int InsertTag, int ErkeztetokonyvID);
        Panel Post(Panel ParentControl);
        bool CheckPost(int Tag);
        Panel SqlUpdate(Panel ParentControl);
    }
}

namespace pages.Kulso.PTRExport
{
    public interface IExcelTechnology
    {
        bool IsOpened { get; }
        bool IsError { get; }
        string GetErrorMessage { get; }
        void open(string FromFile);
        void close(string ToFile);
        void openWorkSheetByName(string wsname);
        void openWorkSheetByIndex(int idx);
        void setWorkSheetAutoFit(int idx);
        void closeWorkSheet();
        void prepareRow(int row);
        void PasteText(int row, int col, string val);
        void PasteDate(int row, int col, DateTime val);
        void PasteNumber(int row, int col, int val);
        void PasteNumber(int row, int col, double val);
        void PasteNumber(int row, int col, decimal val);
        string getColumnNameByIndex(int idx);
        void PasteFormula(int row, int col, string formulastr);
        string getCell(int row, int col);
        string getCellAsDateString(int row, int col);
        string getCellAsInt(int row, int col);
        bool isFormulaCell(int row, int col);
        string getCellFormula(int row, int col);
        void EvaluateAll();
        void deleteWorkSheet(int idx);
    }
}



namespace kozszolgalati.OurServices
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OurServices.user_permissionSoap")]
    public interface user_permissionSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Fiz_Del_Aktivalkod_fiz_frissit", ReplyAction="*")]
        bool Fiz_Del_Aktivalkod_fiz_frissit();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/updFizetettEllenorzo", ReplyAction="*")]
        updFizetettEllenorzoResponse updFizetettEllenorzo(updFizetettEllenorzoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FizetettAktivalas", ReplyAction="*")]
        FizetettAktivalasResponse FizetettAktivalas(FizetettAktivalasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Korlevel_Kikuld", ReplyAction="*")]
        Korlevel_KikuldResponse Korlevel_Kikuld(Korlevel_KikuldRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UgyfelDataSync", ReplyAction="*")]
        UgyfelDataSyncResponse UgyfelDataSync(UgyfelDataSyncRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/User_Enabled_Or_Disabled", ReplyAction="*")]
        User_Enabled_Or_DisabledResponse User_Enabled_Or_Disabled(User_Enabled_Or_DisabledRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UgyfelFizetettDownload", ReplyAction="*")]
        UgyfelFizetettDownloadResponse UgyfelFizetettDownload(UgyfelFizetettDownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SOAP_Frissites_Alatt", ReplyAction="*")]
        SOAP_Frissites_AlattResponse SOAP_Frissites_Alatt(SOAP_Frissites_AlattRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SOAP_Kod_letoltes", ReplyAction="*")]
        bool SOAP_Kod_letoltes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DbCon_return", ReplyAction="*")]
        int DbCon_return();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Fizetettek_Feltoltese", ReplyAction="*")]
        Fizetettek_FeltolteseResponse Fizetettek_Feltoltese(Fizetettek_FeltolteseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MelrenexInsFunc", ReplyAction="*")]
        MelrenexInsFuncResponse MelrenexInsFunc(MelrenexInsFuncRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MelrenexDownCode", ReplyAction="*")]
        MelrenexDownCodeResponse MelrenexDownCode(MelrenexDownCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Download_update", ReplyAction="*")]
        Download_updateResponse Download_update(Download_updateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EnikoSyncAktivPCAndTelepules", ReplyAction="*")]
        void EnikoSyncAktivPCAndTelepules();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EnikoSyncUgyfel", ReplyAction="*")]
        EnikoSyncUgyfelResponse EnikoSyncUgyfel(EnikoSyncUgyfelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pr_Version", ReplyAction="*")]
        Pr_VersionResponse Pr_Version(Pr_VersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/machine_parameters_telep_licence", ReplyAction="*")]
        machine_parameters_telep_licenceResponse machine_parameters_telep_licence(machine_parameters_telep_licenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PTellAktivalastBetol", ReplyAction="*")]
        PTellAktivalastBetolResponse PTellAktivalastBetol(PTellAktivalastBetolRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PTellAktivalastLekap", ReplyAction="*")]
        PTellAktivalastLekapResponse PTellAktivalastLekap(PTellAktivalastLekapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszHasznalatPTELLFeltol", ReplyAction="*")]
        WebIkszHasznalatPTELLFeltolResponse WebIkszHasznalatPTELLFeltol(WebIkszHasznalatPTELLFeltolRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszHasznalatPRGFeltol", ReplyAction="*")]
        WebIkszHasznalatPRGFeltolResponse WebIkszHasznalatPRGFeltol(WebIkszHasznalatPRGFeltolRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszHasznalatLehoz", ReplyAction="*")]
        WebIkszHasznalatLehozResponse WebIkszHasznalatLehoz(WebIkszHasznalatLehozRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WebIkszPTELLHasznalatLehoz", ReplyAction="*")]
        WebIkszPTELLHasznalatLehozResponse WebIkszPTELLHasznalatLehoz(WebIkszPTELLHasznalatLehozRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDateTimeStr", ReplyAction="*")]
        GetDateTimeStrResponse GetDateTimeStr(GetDateTimeStrRequest request);
    }
}

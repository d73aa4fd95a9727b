namespace Converter.ExcelApp.StatusInformatieServiceProd {
    // The message types that StatusinformatieService_V1_2 names. No status operation is called,
    // so they stay empty.

    public partial class foutType { }

    public partial class getBerichtsoortenRequest1 { }

    public partial class getBerichtsoortenResponse1 { }

    public partial class getProcessenRequest1 { }

    public partial class getProcessenResponse1 { }

    public partial class getStatussenProcesRequest1 { }

    public partial class getStatussenProcesResponse1 { }

    public partial class getNieuweStatussenProcesRequest1 { }

    public partial class getNieuweStatussenProcesResponse1 { }

    public partial class getNieuweStatussenRequest1 { }

    public partial class getNieuweStatussenResponse1 { }
}

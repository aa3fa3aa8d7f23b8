/*
 * Holds fixed integer module codes as static read-only fields that the rest of the application can
 * read.
 */
namespace kozszolgalati.pages
{
  public static class Moduls
  {
    public static readonly int Szoc_code = 14;
    public static readonly int Gyv_code = 13;
    public static readonly int Pugy_code = 15;
    public static readonly int JegyzoiGyam_code = 16;
    public static readonly int GyHiv_code = 17;
    public static readonly int IratKez_code = 19;
    public static readonly int Etkeztetes_code = 2;

  }
}

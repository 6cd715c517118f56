using BRARITIA.MyForm;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace BRARITIA.bll
{
    public partial class MyAnalysisMsgClass
    {
        /// <summary>
        /// Every accessor in this file calls StringDecrypter again on each call and keeps no result
        /// of its own. A caller that reads a value many times in a loop pays for the call every
        /// time. Many accessors pass the same literal as others, and the notes below list them
        /// where the literal first appears, so a change to one literal can be matched in its twins.
        /// </summary>
        internal static string flh() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTEx");

        /// <summary>
        /// Passes the same literal as flh, and as fos, fqb and fqc further down. Each accessor
        /// holds its own copy of the literal, so editing one of the five leaves the other four as
        /// they were. Code that expects two of them to agree would then stop matching.
        /// </summary>
        internal static string fli() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTEx");

        internal static string flj()
        {
            // Passes the same literal as flx, fnu, fpx and fqd. Keep all five equal if callers
            // compare their results.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTk5OQ==");
        }

        internal static string flk()
        {
            // Passes the same literal as fmu, fny, fol and fqe.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTQ=");
        }

        internal static string fll()
        {
            // Passes the same literal as jxo, fnz, fom and fqf.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTY=");
        }

        internal static string flm()
        {
            // Passes an empty literal. So do fly, fmn, jxf, fmw, fnk, fnl, fno, foa, fon, foo,
            // fop, fph, fpi, fpq, fpr, fqg, fqu, fqz, fra to frc, fre to frh, jxe, frj to frs,
            // frw, fry, fsc, fsi, fsk and jyg. What all of these return is decided inside
            // StringDecrypter alone, so none of them can be given a distinct result without a
            // non-empty literal of its own.
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string jxq()
        {
            // Passes the same literal as fma, fmo, fmy, jye, fou and fqh.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEz");
        }

        /// <summary>
        /// Passes the same literal as jyd, fmp, fmz, fob, fov, fqi and frz.
        /// </summary>
        internal static string fln() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTE0");

        internal static string flo()
        {
            // Passes the same literal as jxz, foc, foy and fqj.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE3");
        }

        internal static string flp()
        {
            // Passes the same literal as fmd, jxj, fnd, fod, foz and fqk.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE5");
        }

        internal static string flq()
        {
            // Passes the same literal as fme, fmq, fne, foe, jxd and fql.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIw");
        }

        internal static string flr()
        {
            // Passes the same literal as fmf, fmr, fnf, fof, fpa and fqm.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIx");
        }

        internal static string fls()
        {
            // Passes the same literal as fmg, fms, fng, fnr, fog, fpb, jyc, fpu and fqn. At ten
            // accessors this is one of the largest groups, so a change here touches many callers
            // at once.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        /// <summary>
        /// Passes the same literal as fmh, fmt, fnh, fns, foh, jxt, fpl, fpv and fqo.
        /// </summary>
        internal static string jwy() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");

        internal static string flt()
        {
            // Passes the same literal as foi and fpd.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE=");
        }

        internal static string jya()
        {
            // Passes the same literal as flv, foj, fpe and fpn.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI=");
        }

        internal static string flu()
        {
            // Passes the same literal as flw, fok, fpf and fpo.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTM=");
        }

        internal static string flv()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI=");
        }

        internal static string flw()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTM=");
        }

        internal static string flx()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTk5OQ==");
        }

        internal static string fly()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string flz()
        {
            // Passes the same literal as fmj, fot and jxl.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEy");
        }

        internal static string fma()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEz");
        }

        internal static string jyd()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE0");
        }

        internal static string fmb()
        {
            // Passes the same literal as fml, fna, fow, fnv and fpy.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE1");
        }

        internal static string fmc()
        {
            // Passes the same literal as fmm, fnb, fox, fnw and fpz.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE2");
        }

        internal static string fmd()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE5");
        }

        internal static string fme()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIw");
        }

        internal static string fmf()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIx");
        }

        internal static string fmg()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        internal static string fmh()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");
        }

        internal static string jxv()
        {
            // Passes the same literal as fmk, fni, fnt, fnx, fpc, fpm, fpw, fqa and jxr.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");
        }

        internal static string fmi()
        {
            // Only jxy shares this literal, so the two form their own pair.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI1");
        }

        internal static string fmj()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEy");
        }

        internal static string fmk()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");
        }

        internal static string fml()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE1");
        }

        internal static string fmm()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE2");
        }

        internal static string fmn()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fmo()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEz");
        }

        internal static string fmp()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE0");
        }

        internal static string jxj() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTE5");

        internal static string fmq()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIw");
        }

        internal static string fmr()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIx");
        }

        internal static string fms()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        internal static string fmt()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");
        }

        internal static string jxy() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTI1");

        internal static string fmu()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTQ=");
        }

        /// <summary>
        /// Passes the same literal as fnj, fnn, jyb, fpg and fpp.
        /// </summary>
        internal static string fmv() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTU=");

        internal static string jxo() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTY=");

        internal static string jxf()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fmw()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fmx()
        {
            // Passes the same literal as fnm, fnp, foq, fpj and fps.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEw");
        }

        internal static string fmy()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEz");
        }

        internal static string fmz()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE0");
        }

        internal static string fna()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE1");
        }

        internal static string fnb()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE2");
        }

        internal static string jxz() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTE3");

        internal static string fnc()
        {
            // Passes the same literal as jxb, fnq, jxc, fpk and fpt.
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE4");
        }

        internal static string fnd()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE5");
        }

        internal static string fne()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIw");
        }

        internal static string fnf()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIx");
        }

        internal static string fng()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        internal static string fnh()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");
        }

        internal static string fni()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");
        }

        internal static string fnj()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTU=");
        }

        internal static string fnk()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fnl()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fnm()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEw");
        }

        internal static string jxb() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTE4");

        internal static string fnn()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTU=");
        }

        internal static string fno()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fnp()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEw");
        }

        internal static string fnq()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE4");
        }

        internal static string fnr()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        internal static string fns()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");
        }

        internal static string fnt()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");
        }

        internal static string fnu()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTk5OQ==");
        }

        internal static string fnv()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE1");
        }

        internal static string fnw()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE2");
        }

        internal static string fnx()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");
        }

        internal static string fny()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTQ=");
        }

        internal static string fnz()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTY=");
        }

        internal static string foa()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string jye()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEz");
        }

        internal static string fob()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE0");
        }

        internal static string foc()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE3");
        }

        internal static string fod()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE5");
        }

        internal static string foe()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIw");
        }

        internal static string fof()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIx");
        }

        internal static string fog()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        internal static string foh()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");
        }

        internal static string foi()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE=");
        }

        internal static string foj()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI=");
        }

        internal static string fok()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTM=");
        }

        internal static string fol()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTQ=");
        }

        internal static string jyb() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTU=");

        internal static string fom() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTY=");

        internal static string fon()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string foo()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fop()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string foq()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEw");
        }

        internal static string fos()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEx");
        }

        internal static string fot()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEy");
        }

        internal static string fou()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEz");
        }

        internal static string fov()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE0");
        }

        internal static string fow()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE1");
        }

        internal static string fox()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE2");
        }

        internal static string foy()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE3");
        }

        internal static string jxc()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE4");
        }

        internal static string foz()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE5");
        }

        internal static string jxd()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIw");
        }

        internal static string fpa()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIx");
        }

        internal static string fpb()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        internal static string jxt()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");
        }

        internal static string fpc()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");
        }

        internal static string fpd()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE=");
        }

        internal static string fpe()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI=");
        }

        internal static string fpf()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTM=");
        }

        internal static string fpg()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTU=");
        }

        internal static string fph()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fpi()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fpj()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEw");
        }

        internal static string fpk()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE4");
        }

        internal static string jyc()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        internal static string fpl()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");
        }

        internal static string fpm()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");
        }

        internal static string fpn()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI=");
        }

        internal static string fpo()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTM=");
        }

        internal static string fpp()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTU=");
        }

        internal static string fpq()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fpr()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fps()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEw");
        }

        internal static string fpt()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE4");
        }

        internal static string fpu()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        internal static string fpv()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");
        }

        internal static string fpw()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");
        }

        internal static string fpx()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTk5OQ==");
        }

        internal static string fpy() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTE1");

        internal static string jxl()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEy");
        }

        internal static string fpz()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE2");
        }

        internal static string fqa()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");
        }

        internal static string fqb()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEx");
        }

        internal static string fqc()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEx");
        }

        internal static string fqd() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTk5OQ==");

        internal static string fqe()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTQ=");
        }

        internal static string fqf()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTY=");
        }

        internal static string fqg()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fqh()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTEz");
        }

        internal static string fqi()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE0");
        }

        internal static string fqj()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE3");
        }

        internal static string fqk()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE5");
        }

        internal static string fql()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIw");
        }

        internal static string fqm()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIx");
        }

        internal static string fqn()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIy");
        }

        internal static string fqo()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTIz");
        }

        internal static string fqp()
        {
            // fqp and fqq pass different literals, so one cannot stand in for the other.
            return J_BackIntegralSettingForm.StringDecrypter("QEA=");
        }

        internal static string fqq()
        {
            return J_BackIntegralSettingForm.StringDecrypter("QA==");
        }

        internal static string fqr()
        {
            return J_BackIntegralSettingForm.StringDecrypter("IOayoeacieaJvuWIsOWFtuWug+eahOS6hg==");
        }

        internal static string jxm()
        {
            // Passes the same literal as fsa and fsf.
            return J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
        }

        internal static string fqs() => J_BackIntegralSettingForm.StringDecrypter("W+WVhuWTgeagh+mimF0=");

        /// <summary>
        /// Passes the same literal as fqt, so the two results come from one input.
        /// </summary>
        internal static string jxh() => J_BackIntegralSettingForm.StringDecrypter("W+WVhuWTgeWbvueJh10=");

        internal static string fqt()
        {
            return J_BackIntegralSettingForm.StringDecrypter("W+WVhuWTgeWbvueJh10=");
        }

        internal static string fqu()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fqv()
        {
            return J_BackIntegralSettingForm.StringDecrypter("W+S8mOaDoOWIuOS8mOaDoOmHkeminV0=");
        }

        internal static string fqw()
        {
            return J_BackIntegralSettingForm.StringDecrypter("W+WIuOWQjuS7t+agvF0=");
        }

        internal static string fqx()
        {
            // fqx and fri each pass a literal that no other accessor uses.
            return J_BackIntegralSettingForm.StringDecrypter("RjI=");
        }

        internal static string fqy() => J_BackIntegralSettingForm.StringDecrypter("W+mUgOmHj10=");

        internal static string fqz()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fra()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frb()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frc()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frd()
        {
            return J_BackIntegralSettingForm.StringDecrypter("5a+86LStW+enr+WIhumHj13pooTkvLDlj6rog73pgInmi6ktLeS4i+WNlemHkemineWbuuWumuenr+WIhg==");
        }

        internal static string fre()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frf()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frg()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frh()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string jxe()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fri()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Tg==");
        }

        internal static string frj()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frk()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frl()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frm()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frn()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fro()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frp()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frq()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frr()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frs()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frt()
        {
            // Passes the same literal as fsb, jwz, jyh and fsl.
            return J_BackIntegralSettingForm.StringDecrypter("Ww==");
        }

        internal static string fru()
        {
            // fru and frv pass the same literals as fsm and fsn respectively. Editing one member
            // of a pair leaves its twin unchanged.
            return J_BackIntegralSettingForm.StringDecrypter("XemCgOivt1s=");
        }

        internal static string frv()
        {
            return J_BackIntegralSettingForm.StringDecrypter("XeW3suiusOW9lQ==");
        }

        internal static string jyf()
        {
            // Passes the same literal as frx.
            return J_BackIntegralSettingForm.StringDecrypter("DQo=");
        }

        internal static string frw()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string frx()
        {
            return J_BackIntegralSettingForm.StringDecrypter("DQo=");
        }

        internal static string fry()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string jxr() => J_BackIntegralSettingForm.StringDecrypter("Y29kZTI0");

        internal static string frz()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Y29kZTE0");
        }

        internal static string fsa() => J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");

        internal static string fsb() => J_BackIntegralSettingForm.StringDecrypter("Ww==");

        internal static string fsc()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string jwz()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Ww==");
        }

        internal static string fsd()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Xeiiq+S6jOe7tOeggeWKn+iDveenu+WHuue+pCjop6blj5Hkuoznu7TnoIHop4TliJk6");
        }

        internal static string fse()
        {
            return J_BackIntegralSettingForm.StringDecrypter("KQ==");
        }

        internal static string fsf()
        {
            return J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
        }

        internal static string fsg()
        {
            // fsg and fsh share one literal.
            return J_BackIntegralSettingForm.StringDecrypter("LQ==");
        }

        internal static string fsh()
        {
            return J_BackIntegralSettingForm.StringDecrypter("LQ==");
        }

        internal static string fsi()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string jyh() => J_BackIntegralSettingForm.StringDecrypter("Ww==");

        internal static string fsj()
        {
            return J_BackIntegralSettingForm.StringDecrypter("XeS4queUqOaIt+S/oeaBr+abtOaWsA==");
        }

        internal static string fsk()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string jyg()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        internal static string fsl()
        {
            return J_BackIntegralSettingForm.StringDecrypter("Ww==");
        }

        internal static string fsm()
        {
            return J_BackIntegralSettingForm.StringDecrypter("XemCgOivt1s=");
        }

        internal static string fsn()
        {
            return J_BackIntegralSettingForm.StringDecrypter("XeW3suiusOW9lQ==");
        }
    }
}

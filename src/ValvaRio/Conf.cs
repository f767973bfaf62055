/*
 * Holds database connection fields and the paths of the ID and model XML files, both under Config
 * in the working directory at construction.
 */
using System;

namespace ValvaRio
{
    public class DBConf
    {
        public string IP;
        public string UserID;
        public string Pwd;
    }

    public class Conf
    {
        public DBConf dbConf = new DBConf();
        public string IDInfoFile = System.Environment.CurrentDirectory + "\\Config\\LanriLin_Id.xml";
        public string MODELInfoFile = System.Environment.CurrentDirectory + "\\Config\\LanriLin_Model.xml";
    }
}

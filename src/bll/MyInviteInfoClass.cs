namespace BRARITIA.bll
{
    /// <summary>
    /// One "A invited B into the group" notice, queued for the invite worker.
    /// </summary>
    public class MyInviteInfoClass
    {
        public string UserName { get; set; }

        public string GroupUserName { get; set; }

        public string NicNameB { get; set; }

        public string UserNameB { get; set; }

        public string YqrWxh { get; set; }

        public string ByqrWxh { get; set; }

        public bool Completed { get; set; }
    }
}

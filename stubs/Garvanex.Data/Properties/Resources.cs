// Stand-in for the client data library's texts (Garvanex.Data.Properties.Resources).
namespace Garvanex.Data.Properties
{
    public static class Resources
    {
        public static string Plurals_Devices => "Устройства";

        public static string Plurals_Device_groups => "Группы устройств";

        public static string Plurals_Channels => "Каналы";

        public static string Plurals_Channel_groups => "Группы каналов";

        public static string Plurals_Users => "Пользователи";

        public static string Plurals_User_groups => "Группы пользователей";

        public static string MigrationObjecstGridView_Type_Column => "Тип";

        public static string MigrationObjecstGridView_Source_title_Column => "Исходное название";

        public static string MigrationObjecstGridView_Target_title_Column => "Новое название";

        public static string MigrationObjecstGridView_Action_Column => "Действие";

        /// <summary>
        /// Vendor ({0}) and model title ({1}).
        /// </summary>
        public static string ServerDataExtensions_GetDisplayTitle_Format => "{0} {1}";
    }
}

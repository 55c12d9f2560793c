using System;
using System.Windows.Forms;
using System.Collections;

namespace GlobalValues
{    
    public class gValues
    {
        /// <summary>
        /// Danh sách các sound cần xóa
        /// </summary>
        public static ArrayList soundForDelete = new ArrayList();
        public static String mAppPath;
        /// <summary>
        /// Xóa file sound
        /// </summary>
        /// <param name="appPath"></param>
        public static void DeleteSound(String appPath)
        {
            try
            {
                // A missing file is skipped without a message.
                if (System.IO.File.Exists(appPath))
                {
                    System.IO.File.Delete(appPath);
                }
            }
            catch
            {
                // Any failure is only reported to the user and never rethrown.
                MessageBox.Show("Không thể xóa file: " + appPath + ".", "Thông báo", MessageBoxButtons.OK);
            }
        }
        #region Dynamic tool tip text
        /// <summary>
        /// Tạo hiệu ứng Tool tip text
        /// </summary>
        /// <param name="obj1">Đối tượng chứa nội dung</param>
        /// <param name="obj2">Đối tượng tham chiếu căn chỉnh vị trí</param>
        /// <param name="strToolTipText">Nội dung</param>
        /// <param name="topPos">Chiều cao thêm vào chiều cao đối tượng tham chiếu</param>
        /// <param name="topOk">true: hiển thị phía trên đối tượng tham chiếu 
        /// false: hiển thị phía dưới đối tượng tham chiếu</param>
        public static void BeginToolTipText(Label obj1, Control obj2, string strToolTipText, int topPos, bool topOk)
        {
            obj1.Text = strToolTipText;
            // AutoSize is switched on before Width and Height are read below, so the position is
            // worked out from the label's size for the new text.
            obj1.AutoSize = true;
            int top;
            int left;
            if (topOk)
            {
                // When shown above, the label's bottom edge sits at obj2.Top + topPos.
                top = -obj1.Height;
                left = obj2.Left;
            }
            else
            {
                top = obj2.Height;
                // The label's right edge lands 20 pixels past the reference control's right edge.
                // For Left 100, Width 200 and label width 80, left becomes 240.
                left = obj2.Left + obj2.Width - obj1.Width + 20;
            }
            if (left + obj1.Width > 800)
            {
                // Overflow past the 800-pixel window is pulled back to leave a 20-pixel margin: a
                // 150-wide label at left 700 ends at 850, so it moves to 630.
                obj1.Left = 780 - obj1.Width;
            }
            else
            {
                obj1.Left = left;
            }
            obj1.Top = obj2.Top + topPos + top;
        }
        /// <summary>
        /// Hiện thị nội dung tool tip
        /// </summary>
        /// <param name="obj">đối tượng chứa nội dung tool tip</param>
        /// <param name="Status">true: hiển thị 
        /// false: không hiển thị</param>
        public static void ShowToolTipText(Control obj, bool Status)
        {
            if (Status)
            {
                obj.Visible = true;
            }
            else
            {
                obj.Visible = false;
            }
            obj.BringToFront();
        }
        #endregion        
    }
}

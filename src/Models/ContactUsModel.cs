/*
 * Contact form fields bound by HomeController.Contact; every field is required and length-capped,
 * and Email must also be a valid address, so violations make ModelState invalid.
 */
using System.ComponentModel.DataAnnotations;

namespace CalleLio.Models {
    public class ContactUsModel {
        [Required]
        [MaxLength(100)]
        public string Name { get; set; }

        [Required]
        [EmailAddress]
        [MaxLength(100)]
        public string Email { get; set; }

        [Required]
        [MaxLength(15)]
        public string Phone { get; set; }

        [Required]
        [MaxLength(256)]
        public string Subject { get; set; }

        [Required]
        [MaxLength(1000)]
        public string Message { get; set; }
    }
}
